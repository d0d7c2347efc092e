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

        private T Control<T>(string name) => (T)Pager.FindName(name);

        private int[] ShownEmployees() =>
            ((DataGrid)Page.FindName("grdEmployeesNew")).ItemsSource.Cast<Employee>().Select(e => e.EmployeeID).ToArray();

        [Fact]
        public void StartShowsTheFirstPage()
        {
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ShownEmployees());
            Assert.Equal("Page 1 of 5", Control<TextBlock>("txtDisplayCount").Text);
            Assert.False(Control<Button>("btnFirst").IsEnabled);
            Assert.False(Control<Button>("btnPrevious").IsEnabled);
            Assert.True(Control<Button>("btnNext").IsEnabled);
            Assert.True(Control<Button>("btnLast").IsEnabled);
        }
    }
}
