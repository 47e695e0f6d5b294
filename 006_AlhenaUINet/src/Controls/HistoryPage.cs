/*
 * Lays out recent-file tiles as an overlapping cascade. Each added tile is sized to a quarter of
 * the main window and right-aligned. When a tile loads, its margin shifts it up over the previous
 * tile and further left by its index. Resizing the page resizes every tile and animates the tiles
 * after the first into their new offsets.
 */
using System;
using WindowsStyle.Animations;
using System.Windows.Media.Animation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using Common.ViewModel.Items;

namespace AlhenaUINet.Controls
{
    public class HistoryPage : ItemsControl
    {
        int _NbHistoryElement;

        static HistoryPage()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(HistoryPage), new FrameworkPropertyMetadata(typeof(HistoryPage)));
        }

        public HistoryPage()
        {
            SizeChanged += new SizeChangedEventHandler(PageViewer_SizeChanged);
        }

        /// <summary>
        /// Set to false after the first size change or the first tile load. Until then, resizing
        /// skips the margin animation.
        /// </summary>
        private bool _FirstResize = true;


        void PageViewer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] is HistoryItem)
                    ResizeImage((HistoryItem)Items[i], i);
            }
            _FirstResize = false;
        }

        void NewImage_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is HistoryItem)
            {
                HistoryItem Item = (HistoryItem)sender;
                int Index = Items.IndexOf(Item);

                double SizeWidth = Item.Width;
                double SizeHeight = Item.Height;

                if (double.IsNaN(SizeWidth))
                    SizeWidth = 0;

                if (double.IsNaN(SizeHeight))
                    SizeHeight = 0;
           
                // The first tile keeps a zero margin. For a 200x150 tile at index 2, the top is
                // -20 - 75 = -95 and the right margin is 200/3*2*2 ≈ 266.7. NaN sizes count as 0.
                Item.Margin = new Thickness(0, Index == 0 ? 0 : -20 - SizeHeight/2, SizeWidth  / 3 * 2 * Index, 0);
            }
            _FirstResize = false;
        }
        void ResizeImage(HistoryItem Item, int Index)
        {
            Item.Height = Application.Current.MainWindow.ActualHeight / 4;
            Item.Width = Application.Current.MainWindow.ActualWidth / 4;
            // The first tile, and every tile during the first resize, gets only the new size; its
            // margin is left unchanged.
            if (Index != 0 && !_FirstResize)
            {
                ThicknessRenderAnimation Disappear = new ThicknessRenderAnimation();
                Disappear.Initialize(Item, "Margin");
                Disappear.StartAnimation(TimeSpan.FromMilliseconds(500), Item.Margin,
                    new Thickness(0, -20 - Item.Height / 2, Item.Width  / 3 * 2 * Index, 0));     
            }
        }
        public void AddHistory(RecentFile NewFile)
        {
            HistoryItem Image = new HistoryItem();
            Image.Height = Application.Current.MainWindow.ActualHeight / 4;
            Image.Width = Application.Current.MainWindow.ActualWidth / 4;
            Image.File = NewFile;

            Image.HorizontalAlignment = HorizontalAlignment.Right;
            _NbHistoryElement++;
            Image.Loaded += new RoutedEventHandler(NewImage_Loaded);
            Items.Add(Image);
        }
    }
}
