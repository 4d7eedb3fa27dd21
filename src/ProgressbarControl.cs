/*
 * A WPF window that shows a progress bar with a caption and a "current/maximum" counter, and that
 * can be driven from another thread. The constructor or SetMaxValue sets the maximum and the
 * caption. Callers then report progress through one of the ProgressStart overloads. Each overload
 * marshals its UI updates onto the window's dispatcher and closes the window when the reported
 * value equals the maximum. HideProgressbarControl and CloceProgressbarControl also go through the
 * dispatcher, but SetMaxValue and ProgressClose touch the window directly and so must be called on
 * the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;


namespace BOM
{
    /// <summary>
    /// ProgressbarControl.xaml 的交互逻辑
    /// </summary>
    public partial class ProgressbarControl : Window, INotifyPropertyChanged
    {

        /// <summary>
        /// Plain public field rather than a property, so assigning it raises no PropertyChanged.
        /// Only the parameterless ProgressStart reads it, and it starts at 0.
        /// </summary>
        public double ProgressValue;

        /// <summary>
        ///  进度条构造函数
        /// </summary>
        /// <param name="ProgressText"></param>
        /// <param name="ProgressMaxValue"></param>
        public ProgressbarControl(string ProgressText, double ProgressMaxValue)
        {
            // Must run first, because progressBar1 and progressText are created by the XAML
            // initialization.
            InitializeComponent();

            progressBar1.Maximum = ProgressMaxValue;

            progressText.Text = ProgressText;
        }


        /// <summary>
        /// 设置进度条属性
        /// </summary>
        /// <param name="ProgressText"></param>
        /// <param name="ProgressMaxValue"></param>
        public void SetMaxValue(string ProgressText, double ProgressMaxValue)
        {

            progressBar1.Maximum = ProgressMaxValue;

            progressText.Text = ProgressText;
        }

        /// <summary>
        /// 隐藏或显示进度条
        /// </summary>
        /// <param name="isHide"></param>
        public void HideProgressbarControl(bool isHide)
        {
            this.
                Dispatcher.
                Invoke(
                    new Action(() =>
                    {
                        // Hidden only hides the window without closing it, so it can be made
                        // Visible again later. Invoke is synchronous, so the caller waits until
                        // the change is applied.
                        if (isHide)
                            base.Visibility = Visibility.Hidden;
                        else
                            base.Visibility = Visibility.Visible;

                    })
                );
        }

        
        /// <summary>
        /// 关闭进度条
        /// </summary>
        public void CloceProgressbarControl()
        {
            this.
                Dispatcher.
                Invoke(
                    new Action(
                    () =>
                    {
                        // Closing must happen on the UI thread, which is why it goes through the
                        // dispatcher rather than being called directly.
                        Close();
                    }
                    ));
        }

        /// <summary>
        /// 进度条运行
        /// </summary>
        public void ProgressStart()
        {
            this.
                Dispatcher.
                Invoke(
                new Action(
                    () =>
                    {
                        // Builds the counter text by concatenation. For example, a value of 3 with
                        // a Maximum of 10 shows "3/10".
                        jd.Text = ProgressValue + "/" + progressBar1.Maximum;


                    }
                    ));

            // Sets the bar's Value at Background priority. Invoke still blocks until the value has
            // been set.
            progressBar1.Dispatcher.Invoke(new Action<DependencyProperty, object>(progressBar1.SetValue),
                System.Windows.Threading.DispatcherPriority.Background, new object[] { ProgressBar.ValueProperty, Convert.ToDouble(ProgressValue) });

            this.
               Dispatcher.
               Invoke(
               new Action(
                   () =>
                   {
                       // Uses exact double equality. A value of 10 with a Maximum of 10 closes the
                       // window, but any other value, including 11, leaves it open.
                       if (ProgressValue == progressBar1.Maximum)
                       {
                           Close();
                       }
                   }
                   ));

        }

        /// <summary>
        /// 进度条运行
        /// </summary>
        /// <param name="ProgressValue"></param>
        public void ProgressStart(double ProgressValue)
        {
            // The parameter shadows the ProgressValue field, so this overload never updates the
            // field.
            this.
                Dispatcher.
                Invoke(
                new Action(
                    () =>
                    {
                        jd.Text = ProgressValue + "/" + progressBar1.Maximum;


                    }
                    ));

            progressBar1.Dispatcher.Invoke(new Action<DependencyProperty, object>(progressBar1.SetValue),
                System.Windows.Threading.DispatcherPriority.Background, new object[] { ProgressBar.ValueProperty, Convert.ToDouble(ProgressValue) });

            this.
               Dispatcher.
               Invoke(
               new Action(
                   () =>
                   {
                       if (ProgressValue == progressBar1.Maximum)
                       {
                           Close();
                       }
                   }
                   ));

        }

        /// <summary>
        /// 进度条运行
        /// </summary>
        /// <param name="ProgressValue"></param>
        public void ProgressStart(double ProgressValue, string ProgressText, bool flag = true)
        {
            this.
                Dispatcher.
                Invoke(
                new Action(
                    () =>
                    {
                        jd.Text = ProgressValue + "/" + progressBar1.Maximum;

                        // The caption is replaced in the same dispatcher call as the counter, so
                        // both change together.
                        this.
                        progressText.Text = ProgressText;

                    }
                    ));

            progressBar1.Dispatcher.Invoke(new Action<DependencyProperty, object>(progressBar1.SetValue),
                System.Windows.Threading.DispatcherPriority.Background, new object[] { ProgressBar.ValueProperty, Convert.ToDouble(ProgressValue) });

            this.
               Dispatcher.
               Invoke(
               new Action(
                   () =>
                   {
                       // When flag is false, the window stays open at the maximum and must be
                       // closed with ProgressClose or CloceProgressbarControl.
                       if (ProgressValue == progressBar1.Maximum && flag)
                       {
                           Close();
                       }
                   }
                   ));

        }
        /// <summary>
        /// 进度条关闭
        /// </summary>
        public void ProgressClose()
        {
            // Called without the dispatcher, so from a non-UI thread WPF throws
            // InvalidOperationException.
            Close();
        }






        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        //PropertyChanged时间触发
        public void OnPropertyChanged(string propertyName)
        {
            // Raises the event only when at least one handler is attached, and does nothing
            // otherwise.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
   
    }
}
