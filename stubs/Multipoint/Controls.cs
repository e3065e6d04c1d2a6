// Stand-in for the multi-mouse SDK's controls, written from their callers in MainWindow: a click
// of the system mouse is a multipoint click of its one device.
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Multipoint.Sdk.Controls
{
    public interface IMultipointMouseEvents
    {
        event RoutedEventHandler MultipointMouseDownEvent;
        event RoutedEventHandler MultipointMouseEnterEvent;
        event RoutedEventHandler MultipointMouseLeaveEvent;
        event RoutedEventHandler MultipointMouseLeftButtonDownEvent;
        event RoutedEventHandler MultipointMouseLeftButtonUpEvent;
        event RoutedEventHandler MultipointMouseMoveEvent;
        event RoutedEventHandler MultipointMouseRightButtonDownEvent;
        event RoutedEventHandler MultipointMouseRightButtonUpEvent;
        event RoutedEventHandler MultipointMouseUpEvent;
        event RoutedEventHandler MultipointMouseWheelEvent;
        event RoutedEventHandler MultipointPreviewMouseDownEvent;
        event RoutedEventHandler MultipointPreviewMouseLeftButtonDownEvent;
        event RoutedEventHandler MultipointPreviewMouseLeftButtonUpEvent;
        event RoutedEventHandler MultipointPreviewMouseMoveEvent;
        event RoutedEventHandler MultipointPreviewMouseRightButtonDownEvent;
        event RoutedEventHandler MultipointPreviewMouseRightButtonUpEvent;
        event RoutedEventHandler MultipointPreviewMouseUpEvent;
        event RoutedEventHandler MultipointPreviewMouseWheelEvent;
    }

    public class MultipointButton : Button
    {
        public static readonly RoutedEvent MultipointClickEvent = EventManager.RegisterRoutedEvent(
            "MultipointClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MultipointButton));

        /// <summary>True only while MultipointClick is being raised.</summary>
        public bool IsMMousePressed { get; private set; }

        public event RoutedEventHandler MultipointClick
        {
            add { AddHandler(MultipointClickEvent, value); }
            remove { RemoveHandler(MultipointClickEvent, value); }
        }

        protected override void OnClick()
        {
            base.OnClick();
            IsMMousePressed = true;
            try
            {
                RaiseEvent(new MultipointMouseEventArgs(MultipointClickEvent, MultipointSdk.Instance.SystemMouse));
            }
            finally
            {
                IsMMousePressed = false;
            }
        }
    }
}
