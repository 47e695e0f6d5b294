using System;
using System.Collections.Generic;
using System.Windows;

namespace WindowsStyle.Tools
{
    /// <summary>
    /// What a drag out of a DragWindowTools item carries: its handler sets DataToSend (nothing is
    /// dragged while it stays null) and the allowed Effect.
    /// </summary>
    public class DragElemEventArgs : EventArgs
    {
        public object DataToSend { get; set; }
        public DragDropEffects Effect { get; set; }

        public DragElemEventArgs()
        {
            Effect = DragDropEffects.None;
        }
    }

    /// <summary>
    /// Makes the elements given to AddDragItem drag sources of their owner (a window or a view):
    /// when a press on one of them turns into a drag, DragElemCompleted asks for the data, which
    /// is then dragged from the owner. Dispose releases the elements.
    /// </summary>
    public class DragWindowTools : IDisposable
    {
        private readonly UIElement _Owner;
        private readonly DragTools _DragTools;
        private readonly List<UIElement> _Items;

        public event EventHandler<DragElemEventArgs> DragElemCompleted;

        public DragWindowTools(UIElement Owner)
        {
            _Owner = Owner;
            _Items = new List<UIElement>();
            _DragTools = new DragTools();
            _DragTools.DragCompleted += DragTools_DragCompleted;
        }

        public void AddDragItem(UIElement Item)
        {
            if (Item == null || _Items.Contains(Item))
                return;
            _Items.Add(Item);
            Item.PreviewMouseLeftButtonDown += _DragTools.ListenPreviewMouseDown();
            Item.MouseMove += _DragTools.ListenMouseMove();
        }

        private void DragTools_DragCompleted(object sender, DragPointEventArgs e)
        {
            DragElemEventArgs Args = new DragElemEventArgs();
            EventHandler<DragElemEventArgs> Handler = DragElemCompleted;
            if (Handler != null)
                Handler(sender, Args);
            if (Args.DataToSend != null)
                DragDrop.DoDragDrop(_Owner, Args.DataToSend, Args.Effect);
        }

        public void Dispose()
        {
            foreach (UIElement Item in _Items)
            {
                Item.PreviewMouseLeftButtonDown -= _DragTools.ListenPreviewMouseDown();
                Item.MouseMove -= _DragTools.ListenMouseMove();
            }
            _Items.Clear();
            _DragTools.DragCompleted -= DragTools_DragCompleted;
        }
    }
}
