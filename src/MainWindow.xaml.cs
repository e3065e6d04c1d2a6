/*
 * Runs a six-seat yes/no survey on one screen: each mouse the MultiPoint SDK reports with a
 * numeric Id from 0 to 5 is tied to one panel, and every move clamps its pointer inside that
 * panel. A panel appears on its mouse's first move. The Z key then reveals its start button, and a
 * start click shows the first question from SurveyMaster.ReadXMLFile together with three answer
 * buttons. Each answer click tallies the question on screen and shows the next one, and after the
 * last question the panel swaps the answer buttons for three face buttons whose click counts a
 * mood and puts the panel back to idle. Per-panel progress lives in the startBtnState*, ctr* and
 * ctr** fields, while the yes, no, undecided and mood tallies are shared by all panels. The M key
 * writes those tallies to a CSV file and Escape closes the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Multipoint.Sdk;
using Microsoft.Multipoint.Sdk.Controls;
using System.Diagnostics;
using System.Windows.Input;
using System.Globalization;

namespace Region
{
    public partial class MainWindow : Window, IMultipointMouseEvents
    {
        /// <summary>
        /// Only two window-level handlers are attached here; SDK registration, the mouse-move and
        /// device handlers, and the click wiring of every button all happen in MainWindow_Loaded.
        /// </summary>
        public MainWindow()
        {
            // Builds the XAML element tree; the named rectangles, buttons, text blocks and images
            // used by every handler below are assigned by this call, so it must come before
            // anything touches them.
            InitializeComponent();

            // Escape, M and Z are handled at window level, so they reach this handler from
            // whichever element inside the window has focus, unless that element marks the key as
            // handled first.
            this.KeyDown += KeyDown_Event;
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
        }

        /// <summary>
        /// Eighteen routed-event declarations that sit alongside the IMultipointMouseEvents
        /// interface the class implements; the window itself is what MainWindow_Loaded registers
        /// with the SDK.
        /// </summary>
        public event RoutedEventHandler MultipointMouseDownEvent;

        public event RoutedEventHandler MultipointMouseEnterEvent;

        public event RoutedEventHandler MultipointMouseLeaveEvent;

        public event RoutedEventHandler MultipointMouseLeftButtonDownEvent;

        public event RoutedEventHandler MultipointMouseLeftButtonUpEvent;

        public event RoutedEventHandler MultipointMouseMoveEvent;

        public event RoutedEventHandler MultipointMouseRightButtonDownEvent;

        public event RoutedEventHandler MultipointMouseRightButtonUpEvent;

        public event RoutedEventHandler MultipointMouseUpEvent;

        public event RoutedEventHandler MultipointMouseWheelEvent;

        public event RoutedEventHandler MultipointPreviewMouseDownEvent;

        public event RoutedEventHandler MultipointPreviewMouseLeftButtonDownEvent;

        public event RoutedEventHandler MultipointPreviewMouseLeftButtonUpEvent;

        public event RoutedEventHandler MultipointPreviewMouseMoveEvent;

        public event RoutedEventHandler MultipointPreviewMouseRightButtonDownEvent;

        public event RoutedEventHandler MultipointPreviewMouseRightButtonUpEvent;

        public event RoutedEventHandler MultipointPreviewMouseUpEvent;

        public event RoutedEventHandler MultipointPreviewMouseWheelEvent;
        
        /// <summary>
        /// Set on each device arrival to the newly attached mouse; ResetMouse tests it for null
        /// before moving a pointer.
        /// </summary>
        public DeviceInfo MouseDevice { get; set; }

        /// <summary>
        /// Visual handle of the mouse that arrived last, assigned in the same step as MouseDevice;
        /// ResetMouse calls SetPosition on it to centre that pointer.
        /// </summary>
        public MultipointMouseDevice MPMouseDevice { get; set; }

        /// <summary>
        /// Non-zero while a panel's survey is running: a start click increments it, a counted face
        /// sets it back to 0, and the Z key re-shows a start button only while it is 0. The digit
        /// follows the start button, not the mouse Id: startBtnState1 belongs to Id 0 (rectangle1),
        /// startBtnState2 to Id 1 (rectangle7), and startBtnState3 to startBtnState6 to Ids 2 to 5
        /// (rectangle3, rectangle2, rectangle4, rectangle5).
        /// </summary>
        public int startBtnState1 = 0, startBtnState2 = 0, startBtnState3 = 0, startBtnState4 = 0, startBtnState5 = 0, startBtnState6 = 0;
        /// <summary>
        /// Zero-based index of the question a panel is answering, which is also the tally slot its
        /// answer goes into. ctr1 serves Id 1 and ctr2 serves Id 0, the reverse of the state
        /// fields; ctr3 to ctr6 serve Ids 2 to 5. When it reaches the question count the panel
        /// switches to the face rating, and a counted face resets it to 0.
        /// </summary>
        public int ctr1 = 0, ctr2 = 0, ctr3 = 0, ctr4 = 0, ctr5 = 0, ctr6 = 0;
        /// <summary>
        /// Index of the next question to display, kept one ahead of its partner (ctr11 with ctr1,
        /// ctr22 with ctr2, and so on) because question 0 is already put on screen by
        /// ReadInitialQuestionsFromXML when the start button is clicked. A counted face resets it
        /// to 1.
        /// </summary>
        public int ctr11 = 1, ctr22 = 1, ctr33 = 1, ctr44 = 1, ctr55 = 1, ctr66 = 1;
        /// <summary>
        /// Per-question tallies shared by all six panels, so numberOfYes[2] sums every panel's Yes
        /// answers to the third question. With 100 slots, tallied question indexes run from 0 to
        /// 99. GenerateSummary reads them back by the same index as the question list.
        /// </summary>
        public int[] numberOfYes = new int[100], numberOfNo = new int[100], numberOfUndecided = new int[100];
        /// <summary>
        /// Mood counts summed across all panels; each counted face adds exactly one to one of these
        /// three.
        /// </summary>
        public int numberOfHappy = 0, numberOfThinking = 0, numberOfAngry = 0;
        /// <summary>
        /// id and current hold the device last seen by a mouse move or an answer click. The rating
        /// handler sets current to the mouse that pressed the face and reports it in its status line.
        /// </summary>
        public int id = 0;
        public RoutedEvent test { get; set; }
        public string current;

        /// <summary>
        /// Shared MultipointClick handler of all eighteen answer buttons. It picks the panel from
        /// the clicking mouse's Id, not from the button that raised the event, and then reads
        /// IsMMousePressed on that panel's buttons to decide between Yes, No and Undecided. In one
        /// call it shows the next question, tallies the current one, advances both counters and,
        /// when that was the last question, switches the panel to the face rating.
        /// </summary>
        private void mpButton_Click(object sender, RoutedEventArgs e)
        {
            // The question list is read again on every click; each count test below uses this
            // fresh array.
            SurveyMaster newSM = new SurveyMaster();
            // The as-cast yields null for any other argument type; the dereference just below then
            // throws NullReferenceException, which the outer catch absorbs, so such a click
            // changes nothing.
            MultipointMouseEventArgs eMultipoint = e as MultipointMouseEventArgs;
            
            // Only NullReferenceException is caught, and the catch wraps the whole handler, so a
            // null found partway through ends the click with whatever changes were already made.
            try
            {
                // Records the clicking mouse in the shared fields; id then decides which one of
                // the six panel blocks below may run, since each block demands a specific id.
                current = eMultipoint.DeviceInfo.DeviceId;
                id = eMultipoint.DeviceInfo.Id;
                // Question i of this array is the text shown while answers are tallied into slot i
                // of the three tally arrays.
                string[] ssQuestions = newSM.ReadXMLFile();

                // A null DeviceId skips every block. A mouse whose Id is outside 0 to 5 passes
                // this test but matches no block, so its click leaves all state unchanged.
                if (current != null)
                {
                        // Panel of Id 1. Worked through with three questions: the start click
                        // showed q[0] with ctr1 = 0 and ctr11 = 1. Click 1 shows q[1], tallies
                        // slot 0, counters become 1 and 2. Click 2 shows q[2], tallies slot 1,
                        // counters become 2 and 3. Click 3 asks for q[3], which throws and is
                        // swallowed so q[2] stays up; slot 2 is tallied and counters become 3 and
                        // 4. The ctr1 test keeps any further click from tallying.
                        if (ctr1 < ssQuestions.Count() && ctr11 <= ssQuestions.Count() && id == 1 && startBtnState2 != 0)
                        {
                            try
                            {
                                // The next question is shown before the current answer is counted;
                                // on the last answer ctr11 equals the count, the index is past the
                                // end, and the empty catch leaves the previous text in place.
                                textBlock1.Text = ssQuestions[ctr11];
                            }

                            catch (IndexOutOfRangeException ie)
                            {

                            }

                            // Only the two labelled buttons are tested, so a click on this panel's
                            // third button (mpButton6), or any click where neither reports a
                            // press, is counted as Undecided.
                            if (mpButton1.IsMMousePressed) //Yes button
                            {
                                // ctr1 rather than ctr11 selects the slot, because it is the index
                                // of the question that was on screen when the button was pressed.
                                numberOfYes[ctr1]++;
                            }

                            else if (mpButton2.IsMMousePressed) //No button
                            {
                                numberOfNo[ctr1]++;
                                
                            }

                            else
                            {
                                numberOfUndecided[ctr1]++;
                                
                            }

                            // Both counters advance together, which keeps ctr11 exactly one ahead
                            // of ctr1.
                            ctr1++;
                            ctr11++;
                        }
                        
                        // Tested after the tally block, so the click that answers the last
                        // question also switches the panel to the face rating within the same
                        // call. Since ctr1 stops at the count, any later click from this mouse
                        // only re-applies the same settings here.
                        if (ctr1 == ssQuestions.Count() && id == 1 && startBtnState2 != 0)
                        {
                            // The faces become usable only now; smileyButton_Click additionally
                            // requires startBtnState2 to still be non-zero before it counts one.
                            smileyBtn4.IsEnabled = true;
                            smileyBtn5.IsEnabled = true;
                            smileyBtn6.IsEnabled = true;
                            // Clears the question; the prompt goes into textBlock4, the block that
                            // later shows the thank-you text and that ShowRectangleAndButtons
                            // clears at the next start.
                            textBlock1.Text = "";
                            textBlock4.Text = "How did you feel about the event?";
                            mpButton1.Visibility = Visibility.Hidden;
                            mpButton2.Visibility = Visibility.Hidden;
                            mpButton6.Visibility = Visibility.Hidden;
                            // The answer buttons are both hidden and disabled, the reverse of what
                            // ShowRectangleAndButtons does when the survey starts.
                            mpButton1.IsEnabled = false;
                            mpButton2.IsEnabled = false;
                            mpButton6.IsEnabled = false;
                            // Faces are shown last; smileyButton_Click hides and disables all
                            // three again once one of them is counted.
                            smileyBtn4.Visibility = Visibility.Visible;
                            smileyBtn5.Visibility = Visibility.Visible;
                            smileyBtn6.Visibility = Visibility.Visible;
                        }

                        // Same steps for the mouse with Id 0, which uses ctr2 and ctr22,
                        // startBtnState1, textBlock2 for questions, mpButton3 for Yes, mpButton4
                        // for No, and counts mpButton5 or an unpressed case as Undecided.
                        if (ctr2 < ssQuestions.Count() && ctr22 <= ssQuestions.Count() && id == 0 && startBtnState1 != 0)
                        {
                            try
                            {
                                textBlock2.Text = ssQuestions[ctr22];
                            }

                            catch (IndexOutOfRangeException ie)
                            {

                            }

                            if (mpButton3.IsMMousePressed) //Yes button
                            {
                                // Slot ctr2 holds the question this mouse had on screen, the same
                                // indexing as the Id 1 block.
                                numberOfYes[ctr2]++;
                            }

                            else if (mpButton4.IsMMousePressed) //No button
                            {
                                numberOfNo[ctr2]++;
                            }

                            else
                            {
                                numberOfUndecided[ctr2]++;
                            }

                            ctr2++;
                            ctr22++;
                        }


                        // Rating switch for Id 0: the prompt goes into textBlock3, mpButton3 to
                        // mpButton5 are hidden and disabled, and smileyBtn1 to smileyBtn3 appear.
                        if (ctr2 == ssQuestions.Count() && id == 0 && startBtnState1 != 0)
                        {
                            smileyBtn1.IsEnabled = true;
                            smileyBtn2.IsEnabled = true;
                            smileyBtn3.IsEnabled = true;
                            textBlock2.Text = "";
                            textBlock3.Text = "How did you feel about the event?";
                            mpButton3.Visibility = Visibility.Hidden;
                            mpButton4.Visibility = Visibility.Hidden;
                            mpButton5.Visibility = Visibility.Hidden;
                            mpButton3.IsEnabled = false;
                            mpButton4.IsEnabled = false;
                            mpButton5.IsEnabled = false;
                            smileyBtn1.Visibility = Visibility.Visible;
                            smileyBtn2.Visibility = Visibility.Visible;
                            smileyBtn3.Visibility = Visibility.Visible;
                        }

                        // Id 2 panel: ctr3 and ctr33, startBtnState3, questions in textBlock5, Yes
                        // is mpButton7, No is mpButton8, and mpButton9 or an unpressed case counts
                        // as Undecided.
                        if (ctr3 < ssQuestions.Count() && ctr33 <= ssQuestions.Count() && id == 2 && startBtnState3 != 0)
                        {
                            try
                            {
                                textBlock5.Text = ssQuestions[ctr33];
                            }

                            catch (IndexOutOfRangeException ie)
                            {

                            }

                            if (mpButton7.IsMMousePressed) //Yes button
                            {
                                numberOfYes[ctr3]++;
                            }

                            else if (mpButton8.IsMMousePressed) //No button
                            {
                                numberOfNo[ctr3]++;
                            }

                            else
                            {
                                numberOfUndecided[ctr3]++;
                            }

                            ctr3++;
                            ctr33++;
                        }


                        // Rating switch for Id 2: prompt in textBlock6, mpButton7 to mpButton9
                        // hidden and disabled, faces smileyBtn7 to smileyBtn9 shown.
                        if (ctr3 == ssQuestions.Count() && id == 2 && startBtnState3 != 0)
                        {
                            smileyBtn7.IsEnabled = true;
                            smileyBtn8.IsEnabled = true;
                            smileyBtn9.IsEnabled = true;
                            textBlock5.Text = "";
                            textBlock6.Text = "How did you feel about the event?";
                            mpButton7.Visibility = Visibility.Hidden;
                            mpButton8.Visibility = Visibility.Hidden;
                            mpButton9.Visibility = Visibility.Hidden;
                            mpButton7.IsEnabled = false;
                            mpButton8.IsEnabled = false;
                            mpButton9.IsEnabled = false;
                            smileyBtn7.Visibility = Visibility.Visible;
                            smileyBtn8.Visibility = Visibility.Visible;
                            smileyBtn9.Visibility = Visibility.Visible;  
                        }

                        // Id 3 panel: ctr4 and ctr44, startBtnState4, questions in textBlock7, Yes
                        // is mpButton10, No is mpButton11, and mpButton12 or an unpressed case
                        // counts as Undecided.
                        if (ctr4 < ssQuestions.Count() && ctr44 <= ssQuestions.Count() && id == 3 && startBtnState4 != 0)
                        {
                            try
                            {
                                textBlock7.Text = ssQuestions[ctr44];
                            }

                            catch (IndexOutOfRangeException ie)
                            {

                            }

                            if (mpButton10.IsMMousePressed) //Yes button
                            {
                                numberOfYes[ctr4]++;
                            }

                            else if (mpButton11.IsMMousePressed) //No button
                            {
                                numberOfNo[ctr4]++;
                            }

                            else
                            {
                                numberOfUndecided[ctr4]++;
                            }

                            ctr4++;
                            ctr44++;
                        }


                        // Rating switch for Id 3: prompt in textBlock8, mpButton10 to mpButton12
                        // hidden and disabled, faces smileyBtn10 to smileyBtn12 shown.
                        if (ctr4 == ssQuestions.Count() && id == 3 && startBtnState4 != 0)
                        {
                            smileyBtn10.IsEnabled = true;
                            smileyBtn11.IsEnabled = true;
                            smileyBtn12.IsEnabled = true;
                            textBlock7.Text = "";
                            textBlock8.Text = "How did you feel about the event?";
                            mpButton10.Visibility = Visibility.Hidden;
                            mpButton11.Visibility = Visibility.Hidden;
                            mpButton12.Visibility = Visibility.Hidden;
                            mpButton10.IsEnabled = false;
                            mpButton11.IsEnabled = false;
                            mpButton12.IsEnabled = false;
                            smileyBtn10.Visibility = Visibility.Visible;
                            smileyBtn11.Visibility = Visibility.Visible;
                            smileyBtn12.Visibility = Visibility.Visible;
                        }

                        // Id 4 panel: ctr5 and ctr55, startBtnState5, questions in textBlock9, Yes
                        // is mpButton13, No is mpButton14, and mpButton15 or an unpressed case
                        // counts as Undecided.
                        if (ctr5 < ssQuestions.Count() && ctr55 <= ssQuestions.Count() && id == 4 && startBtnState5 != 0)
                        {
                            try
                            {
                                textBlock9.Text = ssQuestions[ctr55];
                            }

                            catch (IndexOutOfRangeException ie)
                            {

                            }

                            if (mpButton13.IsMMousePressed) //Yes button
                            {
                                numberOfYes[ctr5]++;
                            }

                            else if (mpButton14.IsMMousePressed) //No button
                            {
                                numberOfNo[ctr5]++;
                            }

                            else
                            {
                                numberOfUndecided[ctr5]++;
                            }

                            ctr5++;
                            ctr55++;
                        }


                        // Rating switch for Id 4: prompt in textBlock10, mpButton13 to mpButton15
                        // hidden and disabled, faces smileyBtn13 to smileyBtn15 shown.
                        if (ctr5 == ssQuestions.Count() && id == 4 && startBtnState5 != 0)
                        {
                            smileyBtn13.IsEnabled = true;
                            smileyBtn14.IsEnabled = true;
                            smileyBtn15.IsEnabled = true;
                            textBlock9.Text = "";
                            textBlock10.Text = "How did you feel about the event?";
                            mpButton13.Visibility = Visibility.Hidden;
                            mpButton14.Visibility = Visibility.Hidden;
                            mpButton15.Visibility = Visibility.Hidden;
                            mpButton13.IsEnabled = false;
                            mpButton14.IsEnabled = false;
                            mpButton15.IsEnabled = false;
                            smileyBtn13.Visibility = Visibility.Visible;
                            smileyBtn14.Visibility = Visibility.Visible;
                            smileyBtn15.Visibility = Visibility.Visible;
                        }

                        // Id 5 panel: ctr6 and ctr66, startBtnState6, questions in textBlock11,
                        // Yes is mpButton16, No is mpButton17, and mpButton18 or an unpressed case
                        // counts as Undecided.
                        if (ctr6 < ssQuestions.Count() && ctr66 <= ssQuestions.Count() && id == 5 && startBtnState6 != 0)
                        {
                            try
                            {
                                textBlock11.Text = ssQuestions[ctr66];
                            }

                            catch (IndexOutOfRangeException ie)
                            {

                            }

                            if (mpButton16.IsMMousePressed) //Yes button
                            {
                                numberOfYes[ctr6]++;
                            }

                            else if (mpButton17.IsMMousePressed) //No button
                            {
                                numberOfNo[ctr6]++;
                            }

                            else
                            {
                                numberOfUndecided[ctr6]++;
                            }

                            ctr6++;
                            ctr66++;
                        }


                        // Rating switch for Id 5: prompt in textBlock12, mpButton16 to mpButton18
                        // hidden and disabled, faces smileyBtn16 to smileyBtn18 shown.
                        if (ctr6 == ssQuestions.Count() && id == 5 && startBtnState6 != 0)
                        {
                            smileyBtn16.IsEnabled = true;
                            smileyBtn17.IsEnabled = true;
                            smileyBtn18.IsEnabled = true;
                            textBlock11.Text = "";
                            textBlock12.Text = "How did you feel about the event?";
                            mpButton16.Visibility = Visibility.Hidden;
                            mpButton17.Visibility = Visibility.Hidden;
                            mpButton18.Visibility = Visibility.Hidden;
                            mpButton16.IsEnabled = false;
                            mpButton17.IsEnabled = false;
                            mpButton18.IsEnabled = false;
                            smileyBtn16.Visibility = Visibility.Visible;
                            smileyBtn17.Visibility = Visibility.Visible;
                            smileyBtn18.Visibility = Visibility.Visible;
                        }
                        
                }
            }

            catch (NullReferenceException d)
            {

            }
            
        
        }

        

        /// <summary>
        /// Shared MultipointClick handler of all eighteen face buttons. Unlike mpButton_Click it
        /// ignores the mouse Id: it checks every visible panel and acts on the face whose
        /// IsMMousePressed is set, provided that panel's survey is still running. A counted face
        /// adds one mood, returns the panel's state and counters to their starting values (0, 0 and
        /// 1), logs the finish in the status box and leaves the panel idle until the Z key brings
        /// its start button back.
        /// </summary>
        private void smileyButton_Click(object sender, RoutedEventArgs e)
        {
            // A direct cast, so an argument that is not a MultipointMouseEventArgs throws
            // InvalidCastException here before anything is counted.
            current = ((MultipointMouseEventArgs)e).DeviceInfo.DeviceId;
            // Panel of Id 1 (rectangle7); its faces smileyBtn4, smileyBtn5 and smileyBtn6 feed the
            // happy, thinking and angry counters in that order.
            if (rectangle7.Visibility == System.Windows.Visibility.Visible)
            {
                // The startBtnState2 test stops one survey from being rated twice: the first
                // counted face sets it to 0, so any later press before a new start falls through
                // every branch.
                if (smileyBtn4.IsMMousePressed && startBtnState2 != 0)
                {
                    // Resetting the state and both counters restores the values the fields start
                    // with, so the next respondent begins at question 0 with ctr11 at 1.
                    startBtnState2 = 0;
                    ctr1 = 0;
                    ctr11 = 1;
                    // The start button stays disabled and hidden here; KeyDown_Event shows and
                    // enables it on Z now that startBtnState2 is 0.
                    startBtn2.IsEnabled = false;
                    numberOfHappy++;
                    textBlock4.Text = "Thank you for supporting our event!";
                    smileyBtn4.Visibility = Visibility.Hidden;
                    smileyBtn4.IsEnabled = false;
                    smileyBtn5.Visibility = Visibility.Hidden;
                    smileyBtn5.IsEnabled = false;
                    smileyBtn6.Visibility = Visibility.Hidden;
                    smileyBtn6.IsEnabled = false;
                    // current names the mouse that pressed this face.
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    // image2 is the panel's idle picture; startButton2_Click hides it again at the
                    // next start.
                    image2.Visibility = Visibility.Visible;

                }
                else if (smileyBtn5.IsMMousePressed && startBtnState2 != 0)
                {
                    startBtnState2 = 0;
                    ctr1 = 0;
                    ctr11 = 1;
                    startBtn2.IsEnabled = false;
                    numberOfThinking++;
                    textBlock4.Text = "Thank you for supporting our event!";
                    smileyBtn4.Visibility = Visibility.Hidden;
                    smileyBtn4.IsEnabled = false;
                    smileyBtn5.Visibility = Visibility.Hidden;
                    smileyBtn5.IsEnabled = false;
                    smileyBtn6.Visibility = Visibility.Hidden;
                    smileyBtn6.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image2.Visibility = Visibility.Visible;
                }

                else if (smileyBtn6.IsMMousePressed && startBtnState2 != 0)
                {
                    startBtnState2 = 0;
                    ctr1 = 0;
                    ctr11 = 1;
                    startBtn2.IsEnabled = false;
                    numberOfAngry++;
                    textBlock4.Text = "Thank you for supporting our event!";
                    smileyBtn4.Visibility = Visibility.Hidden;
                    smileyBtn4.IsEnabled = false;
                    smileyBtn5.Visibility = Visibility.Hidden;
                    smileyBtn5.IsEnabled = false;
                    smileyBtn6.Visibility = Visibility.Hidden;
                    smileyBtn6.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image2.Visibility = Visibility.Visible;
                }
            }
            // These panel checks are separate ifs rather than else-ifs, so every visible panel is
            // examined on each face click. Id 0 panel (rectangle1): faces smileyBtn1 to
            // smileyBtn3, state startBtnState1, counters ctr2 and ctr22, thank-you text in
            // textBlock3, idle picture image1.
            if (rectangle1.Visibility == System.Windows.Visibility.Visible)
            {
                if (smileyBtn1.IsMMousePressed && startBtnState1 != 0)
                {
                    // Here the start button is disabled before the state is cleared, the reverse
                    // of the other panels; both end in the same idle state.
                    startBtn1.IsEnabled = false;
                    startBtnState1 = 0;
                    ctr2 = 0;
                    ctr22 = 1;
                    numberOfHappy++;
                    textBlock3.Text = "Thank you for supporting our event!";
                    smileyBtn1.Visibility = Visibility.Hidden;
                    smileyBtn1.IsEnabled = false;
                    smileyBtn2.Visibility = Visibility.Hidden;
                    smileyBtn2.IsEnabled = false;
                    smileyBtn3.Visibility = Visibility.Hidden;
                    smileyBtn3.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image1.Visibility = Visibility.Visible;
                }
                else if (smileyBtn2.IsMMousePressed && startBtnState1 != 0)
                {
                    startBtn1.IsEnabled = false;
                    startBtnState1 = 0;
                    ctr2 = 0;
                    ctr22 = 1;
                    numberOfThinking++;
                    textBlock3.Text = "Thank you for supporting our event!";
                    smileyBtn1.Visibility = Visibility.Hidden;
                    smileyBtn1.IsEnabled = false;
                    smileyBtn2.Visibility = Visibility.Hidden;
                    smileyBtn2.IsEnabled = false;
                    smileyBtn3.Visibility = Visibility.Hidden;
                    smileyBtn3.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image1.Visibility = Visibility.Visible;
                }

                else if (smileyBtn3.IsMMousePressed && startBtnState1 != 0)
                {
                    startBtn1.IsEnabled = false;
                    startBtnState1 = 0;
                    ctr2 = 0;
                    ctr22 = 1;
                    numberOfAngry++;
                    textBlock3.Text = "Thank you for supporting our event!";
                    smileyBtn1.Visibility = Visibility.Hidden;
                    smileyBtn1.IsEnabled = false;
                    smileyBtn2.Visibility = Visibility.Hidden;
                    smileyBtn2.IsEnabled = false;
                    smileyBtn3.Visibility = Visibility.Hidden;
                    smileyBtn3.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image1.Visibility = Visibility.Visible;
                }
            }
            // Id 2 panel (rectangle3): faces smileyBtn7 to smileyBtn9, state startBtnState3,
            // counters ctr3 and ctr33, thank-you text in textBlock6, idle picture image3.
            if (rectangle3.Visibility == System.Windows.Visibility.Visible)
            {
                if (smileyBtn7.IsMMousePressed && startBtnState3 != 0)
                {
                    startBtnState3 = 0;
                    ctr3 = 0;
                    ctr33 = 1;
                    startBtn3.IsEnabled = false;
                    numberOfHappy++;
                    textBlock6.Text = "Thank you for supporting our event!";
                    smileyBtn7.Visibility = Visibility.Hidden;
                    smileyBtn7.IsEnabled = false;
                    smileyBtn8.Visibility = Visibility.Hidden;
                    smileyBtn8.IsEnabled = false;
                    smileyBtn9.Visibility = Visibility.Hidden;
                    smileyBtn9.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image3.Visibility = Visibility.Visible;
                }
                else if (smileyBtn8.IsMMousePressed && startBtnState3 != 0)
                {
                    startBtnState3 = 0;
                    ctr3 = 0;
                    ctr33 = 1;
                    startBtn3.IsEnabled = false;
                    numberOfThinking++;
                    textBlock6.Text = "Thank you for supporting our event!";
                    smileyBtn7.Visibility = Visibility.Hidden;
                    smileyBtn7.IsEnabled = false;
                    smileyBtn8.Visibility = Visibility.Hidden;
                    smileyBtn8.IsEnabled = false;
                    smileyBtn9.Visibility = Visibility.Hidden;
                    smileyBtn9.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image3.Visibility = Visibility.Visible;
                }

                else if (smileyBtn9.IsMMousePressed && startBtnState3 != 0)
                {
                    startBtnState3 = 0;
                    ctr3 = 0;
                    ctr33 = 1;
                    startBtn3.IsEnabled = false;
                    numberOfAngry++;
                    textBlock6.Text = "Thank you for supporting our event!";
                    smileyBtn7.Visibility = Visibility.Hidden;
                    smileyBtn7.IsEnabled = false;
                    smileyBtn8.Visibility = Visibility.Hidden;
                    smileyBtn8.IsEnabled = false;
                    smileyBtn9.Visibility = Visibility.Hidden;
                    smileyBtn9.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image3.Visibility = Visibility.Visible;
                }
            }
            // Id 3 panel (rectangle2): faces smileyBtn10 to smileyBtn12, state startBtnState4,
            // counters ctr4 and ctr44, thank-you text in textBlock8, idle picture image4.
            if (rectangle2.Visibility == System.Windows.Visibility.Visible)
            {
                if (smileyBtn10.IsMMousePressed && startBtnState4 != 0)
                {
                    startBtnState4 = 0;
                    ctr4 = 0;
                    ctr44 = 1;
                    startBtn4.IsEnabled = false;
                    numberOfHappy++;
                    textBlock8.Text = "Thank you for supporting our event!";
                    smileyBtn10.Visibility = Visibility.Hidden;
                    smileyBtn10.IsEnabled = false;
                    smileyBtn11.Visibility = Visibility.Hidden;
                    smileyBtn11.IsEnabled = false;
                    smileyBtn12.Visibility = Visibility.Hidden;
                    smileyBtn12.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image4.Visibility = Visibility.Visible;
                }
                else if (smileyBtn11.IsMMousePressed && startBtnState4 != 0)
                {
                    startBtnState4 = 0;
                    ctr4 = 0;
                    ctr44 = 1;
                    startBtn4.IsEnabled = false;
                    numberOfThinking++;
                    textBlock8.Text = "Thank you for supporting our event!";
                    smileyBtn10.Visibility = Visibility.Hidden;
                    smileyBtn10.IsEnabled = false;
                    smileyBtn11.Visibility = Visibility.Hidden;
                    smileyBtn11.IsEnabled = false;
                    smileyBtn12.Visibility = Visibility.Hidden;
                    smileyBtn12.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image4.Visibility = Visibility.Visible;
                }

                else if (smileyBtn12.IsMMousePressed && startBtnState4 != 0)
                {
                    startBtnState4 = 0;
                    ctr4 = 0;
                    ctr44 = 1;
                    startBtn4.IsEnabled = false;
                    numberOfAngry++;
                    textBlock8.Text = "Thank you for supporting our event!";
                    smileyBtn10.Visibility = Visibility.Hidden;
                    smileyBtn10.IsEnabled = false;
                    smileyBtn11.Visibility = Visibility.Hidden;
                    smileyBtn11.IsEnabled = false;
                    smileyBtn12.Visibility = Visibility.Hidden;
                    smileyBtn12.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image4.Visibility = Visibility.Visible;
                }
            }
            // Id 4 panel (rectangle4): faces smileyBtn13 to smileyBtn15, state startBtnState5,
            // counters ctr5 and ctr55, thank-you text in textBlock10, idle picture image5.
            if (rectangle4.Visibility == System.Windows.Visibility.Visible)
            {
                if (smileyBtn13.IsMMousePressed && startBtnState5 != 0)
                {
                    startBtnState5 = 0;
                    ctr5 = 0;
                    ctr55 = 1;
                    startBtn5.IsEnabled = false;
                    numberOfHappy++;
                    textBlock10.Text = "Thank you for supporting our event!";
                    smileyBtn13.Visibility = Visibility.Hidden;
                    smileyBtn13.IsEnabled = false;
                    smileyBtn14.Visibility = Visibility.Hidden;
                    smileyBtn14.IsEnabled = false;
                    smileyBtn15.Visibility = Visibility.Hidden;
                    smileyBtn15.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image5.Visibility = Visibility.Visible;
                }
                else if (smileyBtn14.IsMMousePressed && startBtnState5 != 0)
                {
                    startBtnState5 = 0;
                    ctr5 = 0;
                    ctr55 = 1;
                    startBtn5.IsEnabled = false;
                    numberOfThinking++;
                    textBlock10.Text = "Thank you for supporting our event!";
                    smileyBtn13.Visibility = Visibility.Hidden;
                    smileyBtn13.IsEnabled = false;
                    smileyBtn14.Visibility = Visibility.Hidden;
                    smileyBtn14.IsEnabled = false;
                    smileyBtn15.Visibility = Visibility.Hidden;
                    smileyBtn15.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image5.Visibility = Visibility.Visible;
                }

                else if (smileyBtn15.IsMMousePressed && startBtnState5 != 0)
                {
                    startBtnState5 = 0;
                    ctr5 = 0;
                    ctr55 = 1;
                    startBtn5.IsEnabled = false;
                    numberOfAngry++;
                    textBlock10.Text = "Thank you for supporting our event!";
                    smileyBtn13.Visibility = Visibility.Hidden;
                    smileyBtn13.IsEnabled = false;
                    smileyBtn14.Visibility = Visibility.Hidden;
                    smileyBtn14.IsEnabled = false;
                    smileyBtn15.Visibility = Visibility.Hidden;
                    smileyBtn15.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image5.Visibility = Visibility.Visible;
                }
            }
            // Id 5 panel (rectangle5): faces smileyBtn16 to smileyBtn18, state startBtnState6,
            // counters ctr6 and ctr66, thank-you text in textBlock12, idle picture image6.
            if (rectangle5.Visibility == System.Windows.Visibility.Visible)
            {
                if (smileyBtn16.IsMMousePressed && startBtnState6 != 0)
                {
                    startBtnState6 = 0;
                    ctr6 = 0;
                    ctr66 = 1;
                    startBtn6.IsEnabled = false;
                    numberOfHappy++;
                    textBlock12.Text = "Thank you for supporting our event!";
                    smileyBtn16.Visibility = Visibility.Hidden;
                    smileyBtn16.IsEnabled = false;
                    smileyBtn17.Visibility = Visibility.Hidden;
                    smileyBtn17.IsEnabled = false;
                    smileyBtn18.Visibility = Visibility.Hidden;
                    smileyBtn18.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image6.Visibility = Visibility.Visible;
                }
                else if (smileyBtn17.IsMMousePressed && startBtnState6 != 0)
                {
                    startBtnState6 = 0;
                    ctr6 = 0;
                    ctr66 = 1;
                    startBtn6.IsEnabled = false;
                    numberOfThinking++;
                    textBlock12.Text = "Thank you for supporting our event!";
                    smileyBtn16.Visibility = Visibility.Hidden;
                    smileyBtn16.IsEnabled = false;
                    smileyBtn17.Visibility = Visibility.Hidden;
                    smileyBtn17.IsEnabled = false;
                    smileyBtn18.Visibility = Visibility.Hidden;
                    smileyBtn18.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image6.Visibility = Visibility.Visible;
                }

                else if (smileyBtn18.IsMMousePressed && startBtnState6 != 0)
                {
                    startBtnState6 = 0;
                    ctr6 = 0;
                    ctr66 = 1;
                    startBtn6.IsEnabled = false;
                    numberOfAngry++;
                    textBlock12.Text = "Thank you for supporting our event!";
                    smileyBtn16.Visibility = Visibility.Hidden;
                    smileyBtn16.IsEnabled = false;
                    smileyBtn17.Visibility = Visibility.Hidden;
                    smileyBtn17.IsEnabled = false;
                    smileyBtn18.Visibility = Visibility.Hidden;
                    smileyBtn18.IsEnabled = false;
                    statustextbox.Text += "Mouse ID:" + current + " has finished answering the feedback questions\n";
                    image6.Visibility = Visibility.Visible;
                }
            }

        }

       /// <summary>
       /// Start button of the Id 0 panel (rectangle1). The state is incremented before the test, so
       /// from the idle value 0 it becomes 1 and the test passes whenever the panel is visible. The
       /// idle picture is hidden, ShowRectangleAndButtons shows the answer buttons and
       /// ReadInitialQuestionsFromXML puts question 0 into textBlock2.
       /// </summary>
       private void startButton1_Click(object sender, RoutedEventArgs e)
        {
            startBtnState1++;
            if (rectangle1.Visibility == System.Windows.Visibility.Visible && startBtnState1 != 0)
            {
                image1.Visibility = Visibility.Hidden;
                // Disabled here and kept disabled when the rating ends; only the Z key enables it
                // again.
                startBtn1.IsEnabled = false;
                // Must follow the increment, because ShowRectangleAndButtons shows a panel's
                // buttons only while its state is non-zero. It checks all six panels, so it also
                // re-shows the answer buttons of any other visible panel whose survey is still
                // running.
                ShowRectangleAndButtons(current);
                // ReadInitialQuestionsFromXML picks panels by which start button reports
                // IsMMousePressed, not by this handler, so only panels whose start button is
                // pressed at this moment receive question 0.
                ReadInitialQuestionsFromXML();
            }

        }

        /// <summary>
        /// Id 1 panel (rectangle7): state startBtnState2, idle picture image2, first question into
        /// textBlock1.
        /// </summary>
        private  void startButton2_Click(object sender, RoutedEventArgs e)
        {
            startBtnState2++;
            if (rectangle7.Visibility == System.Windows.Visibility.Visible && startBtnState2 != 0)
            {
                image2.Visibility = Visibility.Hidden;
                startBtn2.IsEnabled = false;
                ShowRectangleAndButtons(current);
                ReadInitialQuestionsFromXML();
            }
        }

        /// <summary>
        /// Id 2 panel (rectangle3): state startBtnState3, idle picture image3, first question into
        /// textBlock5.
        /// </summary>
        private void startButton3_Click(object sender, RoutedEventArgs e)
        {
            startBtnState3++;
            if (rectangle3.Visibility == System.Windows.Visibility.Visible && startBtnState3 != 0)
            {
                image3.Visibility = Visibility.Hidden;
                startBtn3.IsEnabled = false;
                ShowRectangleAndButtons(current);
                ReadInitialQuestionsFromXML();
            }
        }

        /// <summary>
        /// Id 3 panel (rectangle2): state startBtnState4, idle picture image4, first question into
        /// textBlock7.
        /// </summary>
        private void startButton4_Click(object sender, RoutedEventArgs e)
        {
            startBtnState4++;
            if (rectangle2.Visibility == System.Windows.Visibility.Visible && startBtnState4 != 0)
            {
                image4.Visibility = Visibility.Hidden;
                startBtn4.IsEnabled = false;
                ShowRectangleAndButtons(current);
                ReadInitialQuestionsFromXML();
            }
        }

        /// <summary>
        /// Id 4 panel (rectangle4): state startBtnState5, idle picture image5, first question into
        /// textBlock9.
        /// </summary>
        private void startButton5_Click(object sender, RoutedEventArgs e)
        {
            startBtnState5++;
            if (rectangle4.Visibility == System.Windows.Visibility.Visible && startBtnState5 != 0)
            {
                image5.Visibility = Visibility.Hidden;
                startBtn5.IsEnabled = false;
                ShowRectangleAndButtons(current);
                ReadInitialQuestionsFromXML();
            }
        }

        /// <summary>
        /// Id 5 panel (rectangle5): state startBtnState6, idle picture image6, first question into
        /// textBlock11.
        /// </summary>
        private void startButton6_Click(object sender, RoutedEventArgs e)
        {
            startBtnState6++;
            if (rectangle5.Visibility == System.Windows.Visibility.Visible && startBtnState6 != 0)
            {
                image6.Visibility = Visibility.Hidden;
                startBtn6.IsEnabled = false;
                ShowRectangleAndButtons(current);
                ReadInitialQuestionsFromXML();
            }
        }
       

        /// <summary>
        /// Runs when the SDK reports a newly attached mouse. It calls InitializedConnectedMice on a
        /// fresh SurveyMaster, stores the arriving device in MouseDevice and MPMouseDevice, and has
        /// ResetMouse move that pointer to the centre of rectangle1, the Id 0 panel.
        /// </summary>
        private void MultipointObject_DeviceArrivalEvent(object sender, DeviceNotifyEventArgs e)
        {
            SurveyMaster newSMS = new SurveyMaster();
            newSMS.InitializedConnectedMice();
            MPMouseDevice = e.DeviceInfo.DeviceVisual;
            MouseDevice = e.DeviceInfo;

            HandleMouseArrival(e);
            // Runs after MouseDevice has been taken from e.DeviceInfo, which was just
            // dereferenced, so its null check passes for this arrival.
            ResetMouse();
        }
        /// <summary>
        /// On removal every panel is hidden. The panels whose mice are still attached reappear as
        /// those mice move, with the answer buttons of a survey in progress, and tallies and
        /// counters are kept.
        /// </summary>
        private void MultipointObject_DeviceRemovalEvent(object sender, DeviceNotifyEventArgs e)
        {
           HideRectangle();
        }

        /// <summary>
        /// Public entry that only validates its argument: ArgumentNullException for null, and no
        /// effect otherwise.
        /// </summary>
        public void HandleMouseArrival(DeviceNotifyEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            
        }
        /// <summary>
        /// Sets up the session once the window has loaded: it hides every panel, registers the
        /// window with the MultiPoint SDK, attaches the mouse-move, arrival and removal handlers,
        /// calls InitializedConnectedMice on a SurveyMaster, and routes the MultipointClick events
        /// of six start buttons, eighteen answer buttons and eighteen face buttons to their
        /// handlers.
        /// </summary>
        private void MainWindow_Loaded(object sender, EventArgs e)
        {
            // Replaces the status text; finish lines from smileyButton_Click are appended to it
            // later, while a successful GenerateSummary replaces it.
            statustextbox.Text = "Welcome to Multipoint Technology! This was developed at the Microsoft Innovation Center.\n";
            // Runs before any mouse handler is attached, so every panel starts hidden and each
            // appears only on the first move of its own mouse.
            HideRectangle();
            MultipointSdk.Instance.Register(this);
            // Every multipoint move in the window reaches HandleMouseMovement through this
            // handler, which is what keeps each pointer inside its panel and reveals panels.
            MultipointMouseEvents.AddMultipointMouseMoveHandler(this, new RoutedEventHandler(MultipointObject_MouseMove));
            MultipointSdk.Instance.DeviceArrivalEvent += new EventHandler<DeviceNotifyEventArgs>(MultipointObject_DeviceArrivalEvent);
           MultipointSdk.Instance.DeviceRemoveCompleteEvent += new EventHandler<DeviceNotifyEventArgs>(MultipointObject_DeviceRemovalEvent);
           
       
            SurveyMaster newSM = new SurveyMaster();
            newSM.InitializedConnectedMice();
            // Each start button has its own handler because each updates its own state field;
            // answer and face buttons share one handler per kind, which work out the panel from
            // the mouse Id or from which face reports a press.
            startBtn1.MultipointClick += new RoutedEventHandler(startButton1_Click);
            startBtn2.MultipointClick += new RoutedEventHandler(startButton2_Click);
            startBtn3.MultipointClick += new RoutedEventHandler(startButton3_Click);
            startBtn4.MultipointClick += new RoutedEventHandler(startButton4_Click);
            startBtn5.MultipointClick += new RoutedEventHandler(startButton5_Click);
            startBtn6.MultipointClick += new RoutedEventHandler(startButton6_Click);
            mpButton1.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton2.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton3.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton4.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton5.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton6.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton7.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton8.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton9.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton10.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton11.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton12.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton13.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton14.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton15.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton16.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton17.MultipointClick += new RoutedEventHandler(mpButton_Click);
            mpButton18.MultipointClick += new RoutedEventHandler(mpButton_Click);
            smileyBtn1.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn2.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn3.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn4.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn5.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn6.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn7.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn8.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn9.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn10.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn11.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn12.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn13.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn14.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn15.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn16.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn17.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            smileyBtn18.MultipointClick += new RoutedEventHandler(smileyButton_Click);
            
        }

        /// <summary>
        /// Shows question 0 in the question block of each panel whose start button reports
        /// IsMMousePressed; the list needs at least one entry, since index 0 is read
        /// unconditionally. Later questions are shown by mpButton_Click, starting at index 1.
        /// </summary>
        private void ReadInitialQuestionsFromXML()
        {
            SurveyMaster newSM = new SurveyMaster();
            string[] ssQuestions = newSM.ReadXMLFile();

            // startBtn2 belongs to the Id 1 panel, whose question block is textBlock1; likewise
            // startBtn1 fills textBlock2, startBtn3 textBlock5, startBtn4 textBlock7, startBtn5
            // textBlock9 and startBtn6 textBlock11.
            if (startBtn2.IsMMousePressed){
                textBlock1.Text = ssQuestions[0];
        
            }

            if (startBtn1.IsMMousePressed){
                textBlock2.Text = ssQuestions[0];
        
            }

            if (startBtn3.IsMMousePressed){
                textBlock5.Text = ssQuestions[0];
        
            }

            if (startBtn4.IsMMousePressed){
                textBlock7.Text = ssQuestions[0];
        
            }

            if (startBtn5.IsMMousePressed){
                textBlock9.Text = ssQuestions[0];
        
            }

            if (startBtn6.IsMMousePressed){
                textBlock11.Text = ssQuestions[0];
            }
        }

        /// <summary>
        /// Shows and enables the question block and three answer buttons of every panel that is
        /// visible, has a running survey and has questions left, hiding that panel's start button
        /// and clearing its prompt text. It covers all six panels on each call, so it serves both
        /// after a start click and, from HandleMouseMovement, to restore the answer buttons when a
        /// panel reappears after HideRectangle.
        /// </summary>
        private void ShowRectangleAndButtons(string current)
        {
            SurveyMaster newSM = new SurveyMaster();
            string[] ssQuestions = newSM.ReadXMLFile();
            // A panel already in the face rating has ctr1 equal to the count and fails this test,
            // so its answer buttons stay hidden. Example: with five questions and ctr1 at 2 after
            // a removal, the panel returns with the buttons for question 2, and textBlock1 still
            // holds that question because HideRectangle changes no text.
            if (ctr1 < ssQuestions.Count() && rectangle7.Visibility == System.Windows.Visibility.Visible && startBtnState2 != 0)
            {
                // Clears textBlock4, which may still hold the face prompt or thank-you text of the
                // previous respondent.
                textBlock4.Text = "";
                startBtn2.Visibility = System.Windows.Visibility.Hidden;
                // rectangle7 is already visible by the test above, so this assignment changes
                // nothing.
                rectangle7.Visibility = Visibility.Visible;
                textBlock1.Visibility = Visibility.Visible;
                mpButton1.Visibility = Visibility.Visible;
                mpButton2.Visibility = Visibility.Visible;
                mpButton6.Visibility = Visibility.Visible;
                mpButton1.IsEnabled = true;
                mpButton2.IsEnabled = true;
                mpButton6.IsEnabled = true;
            }
 
            // Id 0 panel: requires startBtnState1 and ctr2, clears textBlock3, shows textBlock2
            // and mpButton3 to mpButton5.
            if (ctr2 < ssQuestions.Count() && rectangle1.Visibility == System.Windows.Visibility.Visible && startBtnState1 != 0)
            {
                textBlock3.Text = "";

               startBtn1.Visibility = System.Windows.Visibility.Hidden;
                rectangle1.Visibility = Visibility.Visible;
                textBlock2.Visibility = Visibility.Visible;
                mpButton3.Visibility = Visibility.Visible;
                mpButton4.Visibility = Visibility.Visible;
                mpButton5.Visibility = Visibility.Visible;
                mpButton3.IsEnabled = true;
                mpButton4.IsEnabled = true;
                mpButton5.IsEnabled = true;
             }

             // Id 2 panel: requires startBtnState3 and ctr3, clears textBlock6, shows textBlock5
             // and mpButton7 to mpButton9.
             if (ctr3 < ssQuestions.Count() && rectangle3.Visibility == System.Windows.Visibility.Visible && startBtnState3 != 0)
             {
                textBlock6.Text = "";

               startBtn3.Visibility = System.Windows.Visibility.Hidden;
                rectangle3.Visibility = Visibility.Visible;
                textBlock5.Visibility = Visibility.Visible;
                mpButton7.Visibility = Visibility.Visible;
                mpButton8.Visibility = Visibility.Visible;
                mpButton9.Visibility = Visibility.Visible;
                mpButton7.IsEnabled = true;
                mpButton8.IsEnabled = true;
                mpButton9.IsEnabled = true;
             }

             // Id 3 panel: requires startBtnState4 and ctr4, clears textBlock8, shows textBlock7
             // and mpButton10 to mpButton12.
             if (ctr4 < ssQuestions.Count() && rectangle2.Visibility == System.Windows.Visibility.Visible && startBtnState4 != 0)
             {
                textBlock8.Text = "";

               startBtn4.Visibility = System.Windows.Visibility.Hidden;
                rectangle2.Visibility = Visibility.Visible;
                textBlock7.Visibility = Visibility.Visible;
                mpButton10.Visibility = Visibility.Visible;
                mpButton11.Visibility = Visibility.Visible;
                mpButton12.Visibility = Visibility.Visible;
                mpButton10.IsEnabled = true;
                mpButton11.IsEnabled = true;
                mpButton12.IsEnabled = true;
             }

             // Id 4 panel: requires startBtnState5 and ctr5, clears textBlock10, shows textBlock9
             // and mpButton13 to mpButton15.
             if (ctr5 < ssQuestions.Count() && rectangle4.Visibility == System.Windows.Visibility.Visible && startBtnState5 != 0)
             {
                textBlock10.Text = "";

               startBtn5.Visibility = System.Windows.Visibility.Hidden;
                rectangle4.Visibility = Visibility.Visible;
                textBlock9.Visibility = Visibility.Visible;
                mpButton13.Visibility = Visibility.Visible;
                mpButton14.Visibility = Visibility.Visible;
                mpButton15.Visibility = Visibility.Visible;
                mpButton13.IsEnabled = true;
                mpButton14.IsEnabled = true;
                mpButton15.IsEnabled = true;
             }

             // Id 5 panel: requires startBtnState6 and ctr6, clears textBlock12, shows textBlock11
             // and mpButton16 to mpButton18.
             if (ctr6 < ssQuestions.Count() && rectangle5.Visibility == System.Windows.Visibility.Visible && startBtnState6 != 0)
             {
                textBlock12.Text = "";

               startBtn6.Visibility = System.Windows.Visibility.Hidden;
                rectangle5.Visibility = Visibility.Visible;
                textBlock11.Visibility = Visibility.Visible;
                mpButton16.Visibility = Visibility.Visible;
                mpButton17.Visibility = Visibility.Visible;
                mpButton18.Visibility = Visibility.Visible;
                mpButton16.IsEnabled = true;
                mpButton17.IsEnabled = true;
                mpButton18.IsEnabled = true;
             }

            
        }

        /// <summary>
        /// Hides the six start buttons, eighteen answer buttons and six panel rectangles, changing
        /// no IsEnabled value and leaving text blocks, face buttons and idle pictures as they are.
        /// While a rectangle is hidden, smileyButton_Click, the Z key and ShowRectangleAndButtons
        /// all skip that panel until its mouse moves and HandleMouseMovement makes it visible
        /// again.
        /// </summary>
        private void HideRectangle()
      {
          startBtn1.Visibility = System.Windows.Visibility.Hidden;
          startBtn3.Visibility = System.Windows.Visibility.Hidden;
          startBtn2.Visibility = System.Windows.Visibility.Hidden;
          startBtn4.Visibility = System.Windows.Visibility.Hidden;
          startBtn5.Visibility = System.Windows.Visibility.Hidden;
          startBtn6.Visibility = System.Windows.Visibility.Hidden;
          mpButton1.Visibility = System.Windows.Visibility.Hidden;
          mpButton2.Visibility = System.Windows.Visibility.Hidden;
          mpButton3.Visibility = System.Windows.Visibility.Hidden;
          mpButton4.Visibility = System.Windows.Visibility.Hidden;
          mpButton5.Visibility = System.Windows.Visibility.Hidden;
          mpButton6.Visibility = System.Windows.Visibility.Hidden;
          mpButton7.Visibility = System.Windows.Visibility.Hidden;
          mpButton8.Visibility = System.Windows.Visibility.Hidden;
          mpButton9.Visibility = System.Windows.Visibility.Hidden;
          mpButton10.Visibility = System.Windows.Visibility.Hidden;
          mpButton11.Visibility = System.Windows.Visibility.Hidden;
          mpButton12.Visibility = System.Windows.Visibility.Hidden;
          mpButton13.Visibility = System.Windows.Visibility.Hidden;
          mpButton14.Visibility = System.Windows.Visibility.Hidden;
          mpButton15.Visibility = System.Windows.Visibility.Hidden;
          mpButton16.Visibility = System.Windows.Visibility.Hidden;
          mpButton17.Visibility = System.Windows.Visibility.Hidden;
          mpButton18.Visibility = System.Windows.Visibility.Hidden;
          rectangle1.Visibility = Visibility.Hidden;
          rectangle2.Visibility = Visibility.Hidden;
          rectangle3.Visibility = Visibility.Hidden;
          rectangle4.Visibility = Visibility.Hidden;
          rectangle5.Visibility = Visibility.Hidden;
          rectangle7.Visibility = Visibility.Hidden;

      }

         /// <summary>
         /// Moves the pointer of the mouse that arrived last to the centre of rectangle1 in screen
         /// coordinates. UpdateLayout runs first so that PointToScreen and the actual size reflect
         /// the current layout. Example: with rectangle1's top-left at screen (100, 50) and a size
         /// of 300 by 200, the bounds run from 100 to 400 and 50 to 250, and the pointer goes to
         /// (250, 150); a half such as 250.5 is truncated to 250 by the int cast.
         /// </summary>
         private void ResetMouse()
         {
            UpdateLayout();
            if (MouseDevice != null)
            {
                Rect bounds = new Rect(rectangle1.PointToScreen(new Point(0, 0)), new Size(rectangle1.ActualWidth, rectangle1.ActualHeight));
                
                MPMouseDevice.SetPosition((int)((bounds.Left + bounds.Right) / 2), (int)((bounds.Top + bounds.Bottom) / 2));
                
            }
        }

         /// <summary>
         /// Escape ends the application, M writes the CSV summary, and Z re-arms idle panels; any
         /// other key is ignored.
         /// </summary>
         private void KeyDown_Event(object sender, KeyEventArgs e)
         {
             if (e.Key == Key.Escape)
                 Application.Current.Shutdown();
             else if (e.Key == Key.M)
                 GenerateSummary();
             else if (e.Key == Key.Z)
             {
                // Z shows and enables the start button of each visible panel whose state is 0,
                // meaning it has never started or its last respondent has rated with a face. A
                // running panel keeps its start button hidden, and a hidden panel is skipped until
                // its mouse moves.
                if (rectangle7.Visibility == System.Windows.Visibility.Visible && startBtnState2 == 0)
                 {
                     startBtn2.Visibility = System.Windows.Visibility.Visible;
                     startBtn2.IsEnabled = true;
                 }
                 if (rectangle1.Visibility == System.Windows.Visibility.Visible && startBtnState1 == 0)
                 {
                     startBtn1.Visibility = System.Windows.Visibility.Visible;
                     startBtn1.IsEnabled = true;
                 }
                 if (rectangle3.Visibility == System.Windows.Visibility.Visible && startBtnState3 == 0)
                 {
                     startBtn3.Visibility = System.Windows.Visibility.Visible;
                     startBtn3.IsEnabled = true;
                 }
                 if (rectangle2.Visibility == System.Windows.Visibility.Visible && startBtnState4 == 0)
                 {
                     startBtn4.Visibility = System.Windows.Visibility.Visible;
                     startBtn4.IsEnabled = true;
                 }
                 if (rectangle4.Visibility == System.Windows.Visibility.Visible && startBtnState5 == 0)
                 {
                     startBtn5.Visibility = System.Windows.Visibility.Visible;
                     startBtn5.IsEnabled = true;
                 }
                 if (rectangle5.Visibility == System.Windows.Visibility.Visible && startBtnState6 == 0)
                 {
                     startBtn6.Visibility = System.Windows.Visibility.Visible;
                     startBtn6.IsEnabled = true;
                 }
   
             }

             
         }
        /// <summary>
        /// Builds a CSV report from the shared tallies and writes it to a fixed file. The first row
        /// names the columns, then each question from ReadXMLFile gets a row with its Yes, No and
        /// Undecided counts from the same index, then one row each gives the happy, thinking and
        /// angry counts. Nothing resets the tallies, so every report covers all answers since the
        /// application started.
        /// </summary>
        private void GenerateSummary()
         {
             string path = "C:\\Users\\Public\\Documents\\test.csv";
             string delimiter = ",";
             SurveyMaster generateSummarySS = new SurveyMaster();
             String[] ssQuestions = generateSummarySS.ReadXMLFile();
             // The row count follows the current question list, so tally slots beyond it are not
             // written.
             int ssCount = ssQuestions.Count();

             StringBuilder ss = new StringBuilder();
             // Four header columns; the three mood rows below fill only the first two.
             ss.AppendLine(string.Join(delimiter, "Questions", "Number of Yes", "Number of No", "Number of Undecided"));
             
             for (int i = 0; i < ssCount; i++)
             {
                 // The question is wrapped in double quotes with inner quotes doubled, so commas
                 // and quotes stay in one field: He said "hi", then left is written as "He said
                 // ""hi"", then left". The counts need no quoting.
                 ss.AppendLine(string.Join(delimiter, "\"" + ssQuestions[i].Replace("\"", "\"\"") + "\"", numberOfYes[i], numberOfNo[i], numberOfUndecided[i]));
             }

             ss.AppendLine(string.Join(delimiter, "Number of Happy", numberOfHappy));
             ss.AppendLine(string.Join(delimiter, "Number of Thinking", numberOfThinking));
             ss.AppendLine(string.Join(delimiter, "Number of Angry", numberOfAngry));

             try
             {
                 // WriteAllText creates the file or overwrites an existing one; on success the
                 // status box is replaced rather than appended to.
                 File.WriteAllText(path, ss.ToString());
                 statustextbox.Text = "Report saved at " + path + "\nReport generated successfully!";

             }
             catch (IOException e)
             {
                 // Only IOException is handled, and its message is appended to the existing status
                 // text.
                 statustextbox.Text += e.Message;
             }

             // textBox1 shows the Yes count of the second question, index 1; the next mouse move
             // overwrites it with that mouse's Id.
             textBox1.Text = numberOfYes[1].ToString();
        }

        /// <summary>
        /// Forwards every multipoint mouse move in the window to HandleMouseMovement with this
        /// window as the target.
        /// </summary>
        private void MultipointObject_MouseMove(object sender, RoutedEventArgs e)
        {
            HandleMouseMovement(this, e);
        }
        /// <summary>
        /// Confines a mouse to its own panel. It records the mover in id and current, makes its
        /// panel visible on first sight, then clamps the pointer to that panel's screen rectangle
        /// shrunk by 10 on every side and writes the result back with SetPosition. Ids 0 to 5 map
        /// to rectangle1, rectangle7, rectangle3, rectangle2, rectangle4 and rectangle5; any other
        /// Id keeps the rectangle1 bounds computed first.
        /// </summary>
        public void HandleMouseMovement(MainWindow wm, RoutedEventArgs e)
        {
            // Both null checks run before any field is touched, so a rejected call leaves id,
            // current and textBox1 unchanged.
            if (wm == null)
            {
                throw new ArgumentNullException("wm");
            }

            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            MultipointMouseEventArgs me = e as MultipointMouseEventArgs;
            // Any argument that is not a MultipointMouseEventArgs ends the call after a debug
            // line, with no pointer change.
            if (me == null)
            {
                Debug.WriteLine("me");
                return;
            }

            string deviceID = me.DeviceInfo.DeviceId;
            // id is shared with mpButton_Click, which sets it again from its own click event, so
            // it always holds the mouse that moved or clicked last.
            id = me.DeviceInfo.Id;
            MultipointMouseDevice device = me.DeviceInfo.DeviceVisual;
            Debug.Assert(device != null);
            current = me.DeviceInfo.DeviceId;
            // Shows the Id of the last mover, replacing any value GenerateSummary put there.
            textBox1.Text = id.ToString();
            
            // The body runs once per mouse in the SDK's device list; each pass works on the same
            // device and the same panel bounds.
            for (int i = 0; i < MultipointSdk.Instance.MouseDeviceList.Count; i++)
            {
                if (me.DeviceInfo.DeviceId == deviceID)
                {
                    // Compared below against bounds built with PointToScreen, so it is handled as
                    // a screen position.
                    Point pt = device.Position;

                    // An ArgumentException raised anywhere in this block is swallowed, leaving
                    // that move unclamped.
                    try
                    {

                        // rectangle1's bounds serve as the default; each Id branch below replaces
                        // them, and an Id outside 0 to 5 keeps them.
                        Point topLeft = wm.rectangle1.PointToScreen(new Point(0, 0));
                        Rect bounds = new Rect(topLeft.X, topLeft.Y, wm.rectangle1.ActualWidth, wm.rectangle1.ActualHeight);

                        if (id == 0)
                        {
                            topLeft = wm.rectangle1.PointToScreen(new Point(0, 0));
                            bounds = new Rect(topLeft.X, topLeft.Y, wm.rectangle1.ActualWidth, wm.rectangle1.ActualHeight);

                            // This is where a panel first appears, or reappears after a removal
                            // with the answer buttons of a survey in progress. Elsewhere a
                            // rectangle is set visible only when it already is.
                            if (rectangle1.Visibility != Visibility.Visible)
                            {
                                rectangle1.Visibility = Visibility.Visible;
                                ShowRectangleAndButtons(current);
                            }
                        }

                        else if (id == 1)
                        {
                            // Id 1 uses rectangle7, not rectangle2; the rectangle numbers do not
                            // follow the Ids.
                            topLeft = wm.rectangle7.PointToScreen(new Point(0, 0));
                            bounds = new Rect(topLeft.X, topLeft.Y, wm.rectangle7.ActualWidth, wm.rectangle7.ActualHeight);

                            if (rectangle7.Visibility != Visibility.Visible)
                            {
                                rectangle7.Visibility = Visibility.Visible;
                                ShowRectangleAndButtons(current);
                            }
                        }


                        else if (id == 2)
                        {
                            // Id 2 uses rectangle3.
                            topLeft = wm.rectangle3.PointToScreen(new Point(0, 0));
                            bounds = new Rect(topLeft.X, topLeft.Y, wm.rectangle3.ActualWidth, wm.rectangle3.ActualHeight);

                            if (rectangle3.Visibility != Visibility.Visible)
                            {
                                rectangle3.Visibility = Visibility.Visible;
                                ShowRectangleAndButtons(current);
                            }
                        }

                        else if (id == 3)
                        {
                            // Id 3 uses rectangle2.
                            topLeft = wm.rectangle2.PointToScreen(new Point(0, 0));
                            bounds = new Rect(topLeft.X, topLeft.Y, wm.rectangle2.ActualWidth, wm.rectangle2.ActualHeight);

                            if (rectangle2.Visibility != Visibility.Visible)
                            {
                                rectangle2.Visibility = Visibility.Visible;
                                ShowRectangleAndButtons(current);
                            }
                        }

                        else if (id == 4)
                        {
                            // Id 4 uses rectangle4.
                            topLeft = wm.rectangle4.PointToScreen(new Point(0, 0));
                            bounds = new Rect(topLeft.X, topLeft.Y, wm.rectangle4.ActualWidth, wm.rectangle4.ActualHeight);

                            if (rectangle4.Visibility != Visibility.Visible)
                            {
                                rectangle4.Visibility = Visibility.Visible;
                                ShowRectangleAndButtons(current);
                            }
                        }

                        else if (id == 5)
                        {
                            // Id 5 uses rectangle5.
                            topLeft = wm.rectangle5.PointToScreen(new Point(0, 0));
                            bounds = new Rect(topLeft.X, topLeft.Y, wm.rectangle5.ActualWidth, wm.rectangle5.ActualHeight);

                            if (rectangle5.Visibility != Visibility.Visible)
                            {
                                rectangle5.Visibility = Visibility.Visible;
                                ShowRectangleAndButtons(current);
                            }
                        }



                        // These four strings only feed the debug line below. Each coordinate is
                        // formatted in the invariant culture, so the decimal separator is always a
                        // dot, and then cut at that dot, so 123.75 prints as 123 and -4.5 as -4.
                        string topLeftRX = bounds.TopLeft.X.ToString(CultureInfo.InvariantCulture);
                        if (topLeftRX.IndexOf(".", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            topLeftRX = topLeftRX.Remove(topLeftRX.IndexOf(".", StringComparison.OrdinalIgnoreCase));
                        }
                        string topLeftRY = bounds.TopLeft.Y.ToString(CultureInfo.InvariantCulture);
                        if (topLeftRY.IndexOf(".", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            topLeftRY = topLeftRY.Remove(topLeftRY.IndexOf(".", StringComparison.OrdinalIgnoreCase));
                        }
                        string bottomRightRX = bounds.BottomRight.X.ToString(CultureInfo.InvariantCulture);
                        if (bottomRightRX.IndexOf(".", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            bottomRightRX = bottomRightRX.Remove(bottomRightRX.IndexOf(".", StringComparison.OrdinalIgnoreCase));
                        }
                        string bottomRightRY = bounds.BottomRight.Y.ToString(CultureInfo.InvariantCulture);
                        if (bottomRightRY.IndexOf(".", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            bottomRightRY = bottomRightRY.Remove(bottomRightRY.IndexOf(".", StringComparison.OrdinalIgnoreCase));
                        }

                      // Prints the panel corners and the device id to the debug output; it plays
                      // no part in the clamp.
                      System.Diagnostics.Debug.WriteLine(topLeftRX + ", " + topLeftRY + " " + bottomRightRX + ", " + bottomRightRY + " " + me.DeviceInfo.DeviceId);

                        // Shrinks the bounds by 10 on each side. A panel at (100, 50) sized 300 by
                        // 200 gives a box from 110 to 390 across and 60 to 240 down, so a pointer
                        // at (500, 30) is set to (390, 60), while one already inside is written
                        // back at its own position with fractions dropped.
                        bounds.Inflate(-10, -10);
                        if (pt.X < bounds.Left)
                        {
                            pt.X = (int)bounds.Left;
                        }
                        if (pt.X > bounds.Right)
                        {
                            pt.X = (int)bounds.Right;
                        }
                        if (pt.Y < bounds.Top)
                        {
                            pt.Y = (int)bounds.Top;
                        }
                        if (pt.Y > bounds.Bottom)
                        {
                            pt.Y = (int)bounds.Bottom;
                        }

                        // Writing the clamped point back is what keeps the mouse inside its own
                        // panel on every move.
                        device.SetPosition((int)pt.X, (int)pt.Y);


                    }

                    catch (ArgumentException)
                    {
                    }
                }
            }



        }
    }
}
