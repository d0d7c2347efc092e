/*
 * Loads the sample employee list once and shows it five rows at a time in a grid, driven by the
 * pager control's CurrentPage notifications.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using UserDefineDataPagerControl.Model;

namespace UserDefineDataPagerControl
{
    public partial class MainPage : UserControl
    {

        List<Employee> objEmployeeList = new List<Employee>();
        int pageSize=5;
        
        public MainPage()
        {
            InitializeComponent();
            EmployeePageData employeePageData = new EmployeePageData();
            objEmployeeList = employeePageData.LoadPageRecord();


            // The handler is attached before CurrentPage is set so that page 1 is loaded at start.
            // CurrentPage is set before TotalRecord so the buttons are enabled for page 1.
            pagerNew.PropertyChanged += new PropertyChangedEventHandler(pagerNew_PropertyChanged);
            pagerNew.CurrentPage = 1;
            pagerNew.TotalRecord = objEmployeeList.Count;

        }

        void pagerNew_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentPage")
            {
                int currentPageNo = pagerNew.CurrentPage;


                // Page 3 skips 10 rows and takes employees 11 to 15. The last page of 23 records,
                // page 5, skips 20 and yields only 3.
                grdEmployeesNew.ItemsSource = objEmployeeList.Skip((currentPageNo-1) * pageSize).Take(pageSize).ToList();
            }

        }
    }
}
