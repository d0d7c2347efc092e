/*
 * Provides a pager with first, previous, next and last buttons, a go-to-page text box and a "Page
 * X of Y" label. Callers set CurrentPage and then TotalRecord; the TotalRecord setter derives
 * NoOfPages from PageSize and refreshes the buttons and label. Every navigation path assigns
 * CurrentPage and then calls bindDisplayText. The CurrentPage setter echoes the number into the
 * text box and raises PropertyChanged so the host can load that page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace UserDefineDataPagerControl.CustomControl
{
    public partial class CustomDataPagerControl : UserControl,INotifyPropertyChanged
    {

        public static readonly DependencyProperty TotalRecordProperty = DependencyProperty.Register("TotalRecord", typeof(Int32), typeof(CustomDataPagerControl), new PropertyMetadata(0, new PropertyChangedCallback(TotalRecordChanged)));

        /// <summary>
        /// The page count and label are recomputed only when a value is assigned through this CLR
        /// setter; a value set by binding or by SetValue goes to the dependency property directly
        /// and skips them. PageSize must be non-zero by then, since setNoOfPages divides by it.
        /// </summary>
        public Int32 TotalRecord
        {
            get { return (Int32)GetValue(TotalRecordProperty); }
            set {                 
                SetValue(TotalRecordProperty, value);
                setNoOfPages();
                bindDisplayText();
            }
        }

        static void TotalRecordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public static readonly DependencyProperty PageSizeProperty = DependencyProperty.Register("PageSize", typeof(Int32), typeof(CustomDataPagerControl), new PropertyMetadata(0, new PropertyChangedCallback(PageSizeChanged)));

        public Int32 PageSize
        {
            get { return (Int32)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        static void PageSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public static readonly DependencyProperty CurrentPageProperty = DependencyProperty.Register("CurrentPage", typeof(Int32), typeof(CustomDataPagerControl), new PropertyMetadata(0, new PropertyChangedCallback(CurrentPageChanged)));

        /// <summary>
        /// Every assignment raises PropertyChanged for "CurrentPage", even when the value is
        /// unchanged.
        /// </summary>
        public Int32 CurrentPage
        {
            get { return (Int32)GetValue(CurrentPageProperty); }
            set {                
                SetValue(CurrentPageProperty, value);
                // Writing the text box from code does not run the LostFocus validation.
                txtGotoPage.Text = value.ToString();
                OnPropertyChanged("CurrentPage");
            }
        }

        static void CurrentPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public static readonly DependencyProperty NoOfPagesProperty = DependencyProperty.Register("NoOfPages", typeof(Int32), typeof(CustomDataPagerControl), new PropertyMetadata(0, new PropertyChangedCallback(NoOfPagesChanged)));

        public Int32 NoOfPages
        {
            get { return (Int32)GetValue(NoOfPagesProperty); }
            set { SetValue(NoOfPagesProperty, value); }
        }

        static void NoOfPagesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public CustomDataPagerControl()
        {
            InitializeComponent();

            btnFirst.Content = "|<";
            btnPrevious.Content = "<";
            btnNext.Content = ">";
            btnLast.Content = ">|";

            btnFirst.Click += new RoutedEventHandler(btnFirst_Click);
            btnLast.Click += new RoutedEventHandler(btnLast_Click);
            btnNext.Click += new RoutedEventHandler(btnNext_Click);
            btnPrevious.Click += new RoutedEventHandler(btnPrevious_Click);

            txtGotoPage.LostFocus += new RoutedEventHandler(txtGotoPage_LostFocus);
        }

        void txtGotoPage_LostFocus(object sender, RoutedEventArgs e)
        {
            int pageNo;
            // Text that is not a number, or lies outside 1..NoOfPages, is cleared and focus is
            // returned to the box. With NoOfPages 5, "7" is rejected and "3" moves to page 3.
            if (!int.TryParse(txtGotoPage.Text, out pageNo) || pageNo < 1 || pageNo > NoOfPages)
            {
                txtGotoPage.Text = "";
                txtGotoPage.Focus();
            }
            else
            {
                CurrentPage = pageNo;
                bindDisplayText();
            }
        }

        void btnLast_Click(object sender, RoutedEventArgs e)
        {
            CurrentPage = NoOfPages;
            bindDisplayText();
        }

        void btnFirst_Click(object sender, RoutedEventArgs e)
        {
            CurrentPage = 1;
            bindDisplayText();
        }

        void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            // Stops at the first page so CurrentPage never drops to 0.
            if (CurrentPage == 1)
                return;

            CurrentPage = CurrentPage - 1;
            bindDisplayText();
        }

        void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // No upper bound is checked here; bindDisplayText disables Next on the last page.
            CurrentPage = CurrentPage + 1;
            bindDisplayText();
        }

        public void setNoOfPages()
        {
            // Rounds up: 23 records with a page size of 5 give 4 + 1 = 5 pages, while 20 records
            // give exactly 4.
            NoOfPages = (TotalRecord / PageSize) + (TotalRecord % PageSize > 0 ? 1 : 0);
        }

        public void bindDisplayText()
        {
            // The last-page test comes first so that a single page, which is both first and last,
            // disables all four buttons.
            if (CurrentPage == NoOfPages)
            {
                if (NoOfPages == 1)
                {
                    btnNext.IsEnabled = false;
                    btnLast.IsEnabled = false;
                    btnPrevious.IsEnabled = false;
                    btnFirst.IsEnabled = false;
                }
                else
                {
                    btnNext.IsEnabled = false;
                    btnLast.IsEnabled = false;
                    btnPrevious.IsEnabled = true;
                    btnFirst.IsEnabled = true;
                }
            }
            else if (CurrentPage == 1)
            {
                btnFirst.IsEnabled = false;
                btnPrevious.IsEnabled = false;
                btnNext.IsEnabled = true;
                btnLast.IsEnabled = true;
            }
            else
            {
                // Middle pages, such as page 3 of 5, enable all four buttons.
                btnPrevious.IsEnabled = true;
                btnNext.IsEnabled = true;
                btnFirst.IsEnabled = true;
                btnLast.IsEnabled = true;
            }
            txtDisplayCount.Text = string.Format("Page {0} of {1}", CurrentPage.ToString(), NoOfPages.ToString());

        }

        /// <summary>Event raised when a property on this object has a new value.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises this object's PropertyChanged event.</summary>
        /// <param name="propertyName">The property that has a new value.</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
