using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SW_Tool.Tests
{
    // The dialogs and controls that create and edit programs, as the main window uses them
    public class ProgramDialogsTests
    {
        /// <summary>
        /// Answers the modal dialogs a handler opens, in the order given: each answer waits for an
        /// open form of its type. A dialog that nobody answers is cancelled after two seconds, so
        /// a test fails instead of hanging.
        /// </summary>
        private sealed class DialogAnswers : IDisposable
        {
            private readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
            private readonly Timer timer = new Timer { Interval = 20 };
            private int idleTicks;

            internal DialogAnswers()
            {
                this.timer.Tick += this.Tick;
                this.timer.Start();
            }

            internal DialogAnswers Then<T>(Action<T> answer) where T : Form
            {
                this.answers.Enqueue(form =>
                {
                    if (!(form is T))
                        return false;
                    answer((T)form);
                    return true;
                });
                return this;
            }

            private void Tick(object sender, EventArgs e)
            {
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Visible && form != Program.mainDialog && DialogResult.None == form.DialogResult)
                        open.Add(form);
                }
                if (0 == open.Count)
                    return;
                if (0 < this.answers.Count && open.Exists(form => this.answers.Peek()(form)))
                {
                    this.answers.Dequeue();
                    this.idleTicks = 0;
                }
                else if (100 < ++this.idleTicks)
                    open.ForEach(form => form.DialogResult = DialogResult.Cancel);
            }

            public void Dispose()
            {
                this.timer.Dispose();
                Assert.Empty(this.answers);
            }
        }

        private static void Invoke(object target, string method, params object[] arguments)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        private static void LoadTexts()
        {
            TestEnvironment.Configure();
            Program.languageMng.LanguageLoad(Program.configMng.language);
        }

        [Fact]
        public void CalendarSortsTheDatesAndSelectingChosenDaysRemovesThem()
        {
            LoadTexts();
            DateTime easterMonday = new DateTime(2024, 4, 1), christmas = new DateTime(2024, 12, 25);
            List<DateRange> ranges = new List<DateRange>
            {
                new DateRange(new DateTime(2024, 7, 1), new DateTime(2024, 7, 14)),
                new DateRange(christmas, christmas, true, "United Kingdom", "Christmas Day", true),
                new DateRange(easterMonday, easterMonday, "United Kingdom", "Easter Monday", true),
            };
            using (PopUpCalendar calendar = new PopUpCalendar(ranges, new[] { 1, 1, 1, 1, 1, 0, 0, 0 }, false, false))
            {
                Assert.Same(ranges[0], Assert.Single(calendar.selectedDates));
                Assert.Same(ranges[1], Assert.Single(calendar.fixedHolidays));
                Assert.Same(ranges[2], Assert.Single(calendar.floatingHolidays));

                // Days that touch a chosen range or holiday remove it; free days are added.
                Invoke(calendar, "monthCalendar_DateSelected", null, new DateRangeEventArgs(new DateTime(2024, 7, 10), new DateTime(2024, 7, 20)));
                Invoke(calendar, "monthCalendar_DateSelected", null, new DateRangeEventArgs(christmas, christmas));
                Invoke(calendar, "monthCalendar_DateSelected", null, new DateRangeEventArgs(new DateTime(2024, 8, 5), new DateTime(2024, 8, 6)));

                DateRange added = Assert.Single(calendar.selectedDates);
                Assert.Equal(new DateTime(2024, 8, 5), added.from);
                Assert.Equal(new DateTime(2024, 8, 6), added.to);
                Assert.Empty(calendar.fixedHolidays);
                Assert.Single(calendar.floatingHolidays);
            }
        }
    }
}
