/*
 * Gives one shared instance of T, which the nested class's static constructor creates on first
 * access to Instance.
 */
namespace Welnodex
{
    public static class Singleton<T> where T : new()
    {
        public static T Instance
        {
            get { return SingletonInternal.instance; }
        }

        private class SingletonInternal
        {
            internal static readonly T instance;

            static SingletonInternal()
            {
                instance = new T();
            }
        }
    }
}
