/*
 * Each test gets a new app from Host.Start, since xUnit makes a new class instance per test. It
 * drives that app through Host.Act as a console user would and reads the page's employee grid and
 * the pager's controls by name. The expected values assume 23 employees at five a page, which
 * makes five pages. One test builds a pager by hand, and another captures what the app sends the
 * page.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using SilverlightHost;
using UserDefineDataPagerControl.CustomControl;
using UserDefineDataPagerControl.Model;
using Xunit;

namespace UserDefineDataPagerControl.Tests
{
    public class AppTests
    {
        private readonly App app = Host.Start();

        private MainPage Page => (MainPage)app.RootVisual;

        private CustomDataPagerControl Pager => (CustomDataPagerControl)Page.FindName("pagerNew");

        /// <summary>
        /// Names from the pager's own XAML are registered on the pager, because LoadComponent
        /// scopes names to the component it builds, so they are looked up there rather than on the
        /// page.
        /// </summary>
        private T Control<T>(string name) => (T)Pager.FindName(name);

        /// <summary>
        /// Reads the IDs of the employees the grid holds now; an item that is not an Employee makes
        /// the cast throw.
        /// </summary>
        private int[] ShownEmployees() =>
            ((DataGrid)Page.FindName("grdEmployeesNew")).ItemsSource.Cast<Employee>().Select(e => e.EmployeeID).ToArray();

        private static bool[] ButtonsEnabled(CustomDataPagerControl pager) =>
            new[] { "btnFirst", "btnPrevious", "btnNext", "btnLast" }.Select(name => ((Button)pager.FindName(name)).IsEnabled).ToArray();

        private void AssertPage(int page, int firstEmployee, int lastEmployee)
        {
            // For page 2 this is Range(6, 10 - 6 + 1), so employees 6 to 10; the page count is
            // fixed at five.
            Assert.Equal(Enumerable.Range(firstEmployee, lastEmployee - firstEmployee + 1), ShownEmployees());
            Assert.Equal("Page " + page + " of 5", Control<TextBlock>("txtDisplayCount").Text);
        }

        [Fact]
        public void StartShowsTheFirstPage()
        {
            AssertPage(1, 1, 5);
            Assert.Equal(new[] { false, false, true, true }, ButtonsEnabled(Pager));
        }

        [Fact]
        public void ButtonsPageThroughTheEmployees()
        {
            Host.Act(app, "btnNext");
            AssertPage(2, 6, 10);
            Assert.Equal("2", Control<TextBox>("txtGotoPage").Text);
            Host.Act(app, "btnLast");
            AssertPage(5, 21, 23);
            Assert.Equal(new[] { true, true, false, false }, ButtonsEnabled(Pager));
            Host.Act(app, "btnPrevious");
            AssertPage(4, 16, 20);
            Host.Act(app, "btnFirst");
            AssertPage(1, 1, 5);
            Assert.Equal(new[] { false, false, true, true }, ButtonsEnabled(Pager));
        }

        [Fact]
        public void TypedPageIsShownAndAnyOtherEntryIsCleared()
        {
            Host.Act(app, "txtGotoPage 3");
            AssertPage(3, 11, 15);
            // Empty text, a non-number, zero and 6, one past the last page, each clear the box and
            // leave page 3 shown.
            foreach (string entry in new[] { "txtGotoPage", "txtGotoPage abc", "txtGotoPage 0", "txtGotoPage 6" })
            {
                Host.Act(app, entry);
                Assert.Equal("", Control<TextBox>("txtGotoPage").Text);
                AssertPage(3, 11, 15);
            }
        }

        [Fact]
        public void PagerOnItsOwnCountsPagesAndRaisesCurrentPage()
        {
            var pager = new CustomDataPagerControl { PageSize = 5 };
            string changed = null;
            pager.PropertyChanged += (sender, e) => changed = e.PropertyName;
            pager.CurrentPage = 1;
            pager.TotalRecord = 20;
            // changed holds only the last name raised, so this checks the final notification from
            // the two assignments above.
            Assert.Equal("CurrentPage", changed);
            // Twenty records at five a page make four pages.
            Assert.Equal(4, pager.NoOfPages);

            var onePage = new CustomDataPagerControl { PageSize = 5, CurrentPage = 1, TotalRecord = 3 };
            // Three records fit on one page, so every button is off.
            Assert.Equal(new[] { false, false, false, false }, ButtonsEnabled(onePage));
        }

        [Fact]
        public void ExceptionEscapingAnActionIsHandledAndReportedToThePage()
        {
            var page = new StringWriter();
            // The stub's HtmlWindow.Eval writes scripts to standard error, so this StringWriter
            // receives what the app sends the page.
            Console.SetError(page);
            Control<Button>("btnNext").Click += (sender, e) => throw new InvalidOperationException("Boom");
            // Act rethrows unless the app sets Handled, so getting past this line shows the app
            // marked the exception handled.
            Host.Act(app, "btnNext");
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application Boom", page.ToString());
        }
    }
}
