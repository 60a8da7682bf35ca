/*
 * Draws a month calendar into CalendarDaysContainer and a row of colour swatches into
 * BackgroundSelectContainer once the control has loaded. The shown month is kept as a zero-based
 * index plus a year. The navigation handlers wrap it across year boundaries and rebuild the grid
 * through loadCalendar, which clears and recreates every text block. Wide containers show one row
 * of dates, each under its own weekday letter. Narrow ones show one Sunday-to-Saturday header and
 * wrap dates into rows of seven. Swatches retarget shared storyboards on hover and animate the
 * page background to their fill colour.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Browser;

namespace SilverlightCalendar
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Displayed year; it changes only when month navigation wraps past December or January.
        /// </summary>
        private int currentYear;
        /// <summary>
        /// Zero-based month index (0 = January) once startCalendar has run. The constructor stores
        /// the one-based month, which startCalendar replaces before anything is drawn. loadCalendar
        /// adds one when building dates.
        /// </summary>
        private int selectedMonth;
        /// <summary>
        /// Header names indexed by selectedMonth, so the array must hold exactly twelve entries.
        /// </summary>
        private string[] arrMonthList;
        /// <summary>
        /// Weekday letters indexed 0 = Sunday to 6 = Saturday, the same numbering GetDayIndex
        /// returns.
        /// </summary>
        private string[] arrWeekList;
        /// <summary>
        /// Swatch colours in left-to-right order; the first entry is applied as the initial
        /// background.
        /// </summary>
        private Color[] arrBackgroundList;

        public MainPage()
        {
            currentYear = DateTime.Now.Year;
            selectedMonth = DateTime.Now.Month;
            arrMonthList = new string[]{"January",
                                        "February",
                                        "March",
                                        "April",
                                        "May",
                                        "June",
                                        "July",
                                        "August",
                                        "September",
                                        "October",
                                        "November",
                                        "December"
                                        };
            arrWeekList = new string []{"S","M","T","W","T","F","S"};
            arrBackgroundList = new Color[] {
                                            Colors.LightGray,
                                            Colors.Blue,
                                            Colors.Red,
                                            Colors.Cyan,
                                            Colors.Magenta,
                                            Colors.Orange,
                                            Colors.Yellow
                                            };
            InitializeComponent();
        }
        /// <summary>
        /// Builds the swatches and then the calendar, both into containers declared in the XAML.
        /// </summary>
        private void onLoaded(object sender, RoutedEventArgs e)
        {
            loadBackgroundList();
            startCalendar();
        }
        
        private void loadBackgroundList()
        { 
            // Each swatch is a 20-pixel square placed through its left margin 22 pixels after the
            // previous one, so swatch i starts at 22*i (i = 3 gives 66).
            int iColorSelectionSize = 20;
            for (int i = 0; i < arrBackgroundList.Length; i++)
            {

                int ileft = (iColorSelectionSize + 2) * i;
                Rectangle rect = new Rectangle();
                // The unique name lets the hover storyboards find this rectangle through
                // Storyboard.SetTargetName.
                rect.Name = "rectColorBox" + i;
                rect.Cursor = System.Windows.Input.Cursors.Hand;
                rect.Width = iColorSelectionSize;
                rect.Height = iColorSelectionSize;
                rect.Stroke = new SolidColorBrush()
                {
                    Color = Colors.White
                };

                rect.StrokeThickness = 1;
                
                rect.Margin = new Thickness(ileft, 0, 0, 0);
                rect.Fill = new SolidColorBrush((Color)arrBackgroundList.GetValue(i));
                rect.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(selectBackgroundClick);
                rect.MouseEnter += new System.Windows.Input.MouseEventHandler(selectBackgroundMouseOver);
                rect.MouseLeave += new System.Windows.Input.MouseEventHandler(selectBackgroundMouseLeave);

                // Corner radii larger than the square draw it with fully rounded corners.
                rect.RadiusX = 32;
                rect.RadiusY = 32;
                // The swatch gets a ScaleTransform inside a TransformGroup, centred at (10, 10).
                // It starts at scale 1, so the swatch is drawn at normal size.
                TransformGroup transGroup = new TransformGroup();
                ScaleTransform transScale = new ScaleTransform();
                transScale.ScaleX = 1;
                transScale.ScaleY = 1;
                transScale.CenterX = iColorSelectionSize / 2;
                transScale.CenterY = iColorSelectionSize / 2;
                transGroup.Children.Add(transScale);
                rect.RenderTransform = transGroup;
                BackgroundSelectContainer.Children.Add(rect);
            }

            //set default
            changeBackground((Color)arrBackgroundList.GetValue(0));
        }
        /// <summary>
        /// Sets the target colour on the shared background animation and begins its storyboard
        /// again, so each call starts a new transition toward the latest colour.
        /// </summary>
        private void changeBackground(Color selectedColor)
        {
            MainBgColorAnimation.To = selectedColor;
            MainBgStoryboard.Begin();
        }
        /// <summary>
        /// The shared leave storyboard is stopped before it is pointed at the rectangle the pointer
        /// just left, then started on it.
        /// </summary>
        private void selectBackgroundMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

            ColorBoxAnimation2.Stop();
            Storyboard.SetTargetName(ColorBoxAnimation2, ((Rectangle)sender).Name);
            ColorBoxAnimation2.Begin();
    
        }
        /// <summary>
        /// Hovering plays the enter animation on this swatch and also applies its colour as the
        /// page background. Leaving does not restore the earlier colour, so the hovered colour
        /// stays.
        /// </summary>
        private void selectBackgroundMouseOver(object sender, System.Windows.Input.MouseEventArgs e)
        {


            ColorBoxAnimation1.Stop();
            Storyboard.SetTargetName(ColorBoxAnimation1, ((Rectangle)sender).Name);
            ColorBoxAnimation1.Begin();
            
            var source = ((Rectangle)sender).Fill;
            var solidColorBrush = source as SolidColorBrush;
            changeBackground(solidColorBrush.Color);

        }
        /// <summary>
        /// Applies the clicked swatch's colour. The Fill is a SolidColorBrush because
        /// loadBackgroundList creates every swatch with one.
        /// </summary>
        private void selectBackgroundClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var source = ((Rectangle)sender).Fill;
            var solidColorBrush = source as SolidColorBrush;
            changeBackground(solidColorBrush.Color);
        }



        /// <summary>
        /// Resets to today's month and year, storing the month zero-based before drawing.
        /// </summary>
        private void startCalendar()
        {
            //set current month and year
            selectedMonth = DateTime.Now.Month-1;
            currentYear = DateTime.Now.Year;
            loadCalendar();
        }

        /// <summary>
        /// Maps a lower-case English day name, as produced from DayOfWeek, to a Sunday-based index
        /// from 0 to 6. Any other text yields 0.
        /// </summary>
        private int GetDayIndex(string day)
        {
            int result = 0;
            switch (day)
            {
                case "sunday":
                    result = 0;
                    break;
                case "monday":
                    result = 1;
                    break;
                case "tuesday":
                    result = 2;
                    break;
                case "wednesday":
                    result = 3;
                    break;
                case "thursday":
                    result = 4;
                    break;
                case "friday":
                    result = 5;
                    break;
                case "saturday":
                    result = 6;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Rebuilds every weekday header and date cell for selectedMonth of currentYear. Example
        /// used below: a 30-day month beginning on a Wednesday gives iMonthDataCount 30 and
        /// firstDayIndex 3.
        /// </summary>
        private void loadCalendar()
        {
            //get the daycount for the current month
            int iMonthDataCount = DateTime.DaysInMonth(currentYear, selectedMonth + 1);

            //get the first day for the month (Monday/ Tuesday...) -> get the index (Monday= 1)
            DateTime d1 = new DateTime(currentYear, selectedMonth + 1, 1);
            int firstDayIndex = GetDayIndex(d1.DayOfWeek.ToString().ToLower());
            
            //update month and year header text
            ScreenTextBlock.Text = arrMonthList[selectedMonth].ToString() + " " + currentYear.ToString();
            
            //remove all day text from previous layout
            if (CalendarDaysContainer.Children.Count > 0)
            {
                // Clearing first keeps repeated navigation from stacking cells from several
                // months.
                CalendarDaysContainer.Children.Clear();
            }

            //setup positioning config
            int iDayHeight = 22;
            // Horizontal step between cells. Rows step down by iDayHeight + 7 = 29.
            int iDaySpace = 57;
            int iweekday = firstDayIndex;
            int iCellCount = iMonthDataCount;
            bool isWideLayout = true;
            int iHeaderPosTop = 5;

            //check to determine if using both view for smaller layout
            if (CalendarDaysContainer.Width < 685)
            {
                // Narrow layout adds the leading blank cells to the count so dates land under the
                // right weekday, and restarts the weekday at Sunday. In the example this gives 30
                // + 3 = 33 cells.
                iCellCount = iCellCount + iweekday;
                isWideLayout = false;
                iweekday = 0;
            }
            Color txtdayColor = Colors.Black;
            //create weekday header
            for (int i = 1; i <= iCellCount; i++)
            {
                if (!isWideLayout)
                {
                    // Narrow layout draws only the first seven headers, Sunday to Saturday, then
                    // leaves the loop.
                    if (i > 7) { break; }
                }
                txtdayColor = Colors.White;
                // Weekend columns (Sunday 0, Saturday 6) are red; all other columns are white.
                if (iweekday == 0 || iweekday == 6)
                {
                    txtdayColor = Colors.Red;
                }
                
                // In the wide layout there is one header above each date, so the first header sits
                // at left 0 and shows the month's first weekday (W in the example).
                int iLeft = (i - 1) * iDaySpace;

                if (isWideLayout || (!isWideLayout && i <= 7))
                {
                    TextBlock textWeek = new TextBlock();
                    textWeek.FontFamily = new FontFamily("Arial");
                    textWeek.FontSize = 20;
                    textWeek.Margin = new Thickness(iLeft, iHeaderPosTop, 0, 0);
                    textWeek.Foreground = new SolidColorBrush(txtdayColor);
                    textWeek.Text = arrWeekList[iweekday].ToString();
                    CalendarDaysContainer.Children.Add(textWeek);
                }

                // Wraps the weekday counter from Saturday back to Sunday.
                if (iweekday >= 6) { iweekday = 0; }
                else { iweekday++; }
            }
            
            //display days inside a month
            int iRow = 0; //trace sunday

            // The date loop walks the weekday again from the same start the header loop used, so
            // each date's colour matches its header.
            if (!isWideLayout)
            {
                iweekday = 0;
            }
            else { iweekday = firstDayIndex; }

            for (int i = 1; i <= iCellCount; i++)
            {
                //adjust left for sunday-satday
                int iLeft = (i - 1) * iDaySpace;
                if (!isWideLayout)
                {
                    // Every seventh cell starts a new row, and the left offset restarts with it. i
                    // = 1 sets row 1, and i = 8 sets row 2 with left (8-1-7)*57 = 0.
                    if (i == (7 * iRow) + 1)
                    {
                        iRow += 1;
                    }
                    iLeft = (i - 1 - (7 * (iRow - 1))) * iDaySpace;
                }
                else { iRow = 1; }
                
                //reduce month data count 
                int displayDayCount = i;
                if (!isWideLayout)
                {
                    // Cells before the first weekday get values of zero or less and are shown
                    // blank. In the example i = 1..3 are blank and i = 4 shows 1.
                    displayDayCount = i - firstDayIndex;
                    if (displayDayCount <= 0)
                    {
                        displayDayCount = 0;
                    }
                }
                txtdayColor = Colors.White;
                if (iweekday == 0 || iweekday == 6)
                {
                    txtdayColor = Colors.Red;
                }
                // Row 1 sits at 29+5 = 34 and row 2 at 63, below the header at 5. The wide layout
                // always uses row 1.
                int iTop =((iDayHeight + 7) * iRow) + iHeaderPosTop;

                TextBlock nDate = new TextBlock();
                nDate.FontFamily = new FontFamily("Arial");
                nDate.FontSize = iDayHeight;
                nDate.Name = "txtDay" + i.ToString();
                nDate.Margin = new Thickness(iLeft, iTop, 0, 0);
                // Today's day number is yellow only while today's month of today's year is shown.
                // Blank cells hold 0 and never match.
                if (displayDayCount == DateTime.Now.Day && selectedMonth + 1 == DateTime.Now.Month && currentYear == DateTime.Now.Year)
                {
                    nDate.Foreground = new SolidColorBrush(Colors.Yellow);
                }
                else { nDate.Foreground = new SolidColorBrush(txtdayColor); }
                if (displayDayCount == 0)
                {
                    nDate.Text = "";
                }
                else { nDate.Text = displayDayCount.ToString(); }

                CalendarDaysContainer.Children.Add(nDate);

                if (iweekday >= 6) { iweekday = 0; }
                else { iweekday++; }
            }   
        }


        /// <summary>
        /// Reads the first eight characters as AARRGGBB hex pairs, so "FF00FF00" gives opaque
        /// green. A shorter string makes Substring throw, and a non-hex pair makes Convert.ToByte
        /// throw.
        /// </summary>
        public Color getColorFromHexString(string s)
        {
            byte byteAlpha = Convert.ToByte(s.Substring(0, 2), 16);
            byte byteRed = Convert.ToByte(s.Substring(2, 2), 16);
            byte byteGreen = Convert.ToByte(s.Substring(4, 2), 16);
            byte byteBlue = Convert.ToByte(s.Substring(6, 2), 16);

            return Color.FromArgb(byteAlpha, byteRed, byteGreen, byteBlue);
        }

        /// <summary>
        /// Steps back one month, wrapping January (0) to December (11) of the previous year, then
        /// redraws.
        /// </summary>
        private void PrevNavButtonClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (selectedMonth == 0)
            {
                //update month & year
                selectedMonth = 11;
                currentYear--;
            }
            else { selectedMonth--; }
            loadCalendar();
        }

        /// <summary>
        /// Steps forward one month, wrapping December (11) to January (0) of the next year, then
        /// redraws.
        /// </summary>
        private void NextNavButtonClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (selectedMonth == 11)
            {
                //update month & year
                selectedMonth = 0;
                currentYear++;
            }
            else { selectedMonth++; }
            loadCalendar();
        }
    }
}
