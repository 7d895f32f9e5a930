// Stand-in for the new version of the program that the update server offers: BannerForDownloading
// downloads it as <applicationName>.exe and starts it; it only shows that it was handed over.
using System.Windows.Forms;

static class Update
{
    static void Main()
    {
        MessageBox.Show("Stand-in update started: the new version would install itself here.", "Update");
    }
}
