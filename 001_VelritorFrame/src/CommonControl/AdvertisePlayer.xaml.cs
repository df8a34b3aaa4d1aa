/*
 * Rotating picture display: a DispatcherTimer ticks every RollInterval seconds and calls
 * PlayImage, which fades the image out over one second and, when the fade completes, shows the
 * picture at CurrentIndex and advances that index with wrap-around. Loaded bitmaps are cached by
 * each model's Key, so a picture shown again reuses its BitmapImage. Replacing the bound
 * collection, or adding or removing items in it, rebuilds the page items in indexController.
 * Clicking a page item jumps to that picture through the same fade path. IsStartPlay works as a
 * one-shot trigger that starts the timer and then resets itself.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.IO;

using Allemex.Core.Logger;

using Velritor.Frame.Model.CommonControl;

namespace Velritor.Frame.CommonControl
{
	/// <summary>
	/// AdvertisePlayer.xaml 的交互逻辑
	/// </summary>
	public partial class AdvertisePlayer : UserControl
	{
        /// <summary>
        /// 用户手动选择轮播图片
        /// </summary>
		private bool userManualSelection = false;
		/// <summary>
		/// Drives the automatic advance; a DispatcherTimer raises Tick on the UI thread, so the
		/// handler can touch the control directly.
		/// </summary>
		private DispatcherTimer timer;
        /// <summary>
        /// Keyed by PictureModel.Key, not by file path; entries are added but never removed by this
        /// control.
        /// </summary>
        private ConcurrentDictionary<string, BitmapImage> mCacheDictionary;


		public static readonly DependencyProperty PicturePathItemSourceProperty =
			DependencyProperty.Register("PicturePathItemSource", typeof(ObservableCollection<PictureModel>), typeof(AdvertisePlayer), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnPicturePathItemSourceChanged)));
		public ObservableCollection<PictureModel> PicturePathItemSource
		{
			get => (ObservableCollection<PictureModel>)GetValue(PicturePathItemSourceProperty);
			set => SetValue(PicturePathItemSourceProperty, value);
		}

		public static readonly DependencyProperty RollIntervalProperty =
			DependencyProperty.Register("RollInterval", typeof(int), typeof(AdvertisePlayer), new FrameworkPropertyMetadata(10, new PropertyChangedCallback(OnRollIntervalChanged)));
		/// <summary>
		/// 轮播间隔(单位为秒)
		/// </summary>
		public int RollInterval
		{
			get => (int)GetValue(RollIntervalProperty);
			set => SetValue(RollIntervalProperty, value);
		}
		public static readonly DependencyProperty IsStartPlayProperty =
			DependencyProperty.Register("IsStartPlay", typeof(bool), typeof(AdvertisePlayer), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsStartPlayChanged)));
		/// <summary>
		/// 是否开始播放
		/// </summary>
		public bool IsStartPlay
		{
			get => (bool)GetValue(IsStartPlayProperty);
			set => SetValue(IsStartPlayProperty, value);
		}
	
		/// <summary>
		/// 当前控件索引
		/// </summary>
		protected int CurrentIndex { get; set; }
		
		public AdvertisePlayer()
		{
			timer = new DispatcherTimer();
			// RollInterval still holds its default of 10 here; a value set or bound later reaches
			// the timer through OnRollIntervalChanged.
			timer.Interval = new TimeSpan(0, 0, RollInterval);
			mCacheDictionary = new ConcurrentDictionary<string, BitmapImage>();
			InitializeComponent();
			timer.Tick += new EventHandler(Timer_Tick);
		}

		private static void OnIsStartPlayChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			var value = (bool)args.NewValue;
			var advertisePlayer = sender as AdvertisePlayer;
			// Setting true starts the timer and, when RollInterval is over 2 seconds, begins a
			// fade at once instead of waiting a full interval. Resetting to false lets the next
			// true raise this callback again, and that false call does nothing.
			if (value && advertisePlayer != null)
			{
				advertisePlayer.timer.Start();
				if (advertisePlayer.RollInterval > 2)
				{
					advertisePlayer.userManualSelection = false;
					advertisePlayer.PlayImage(1);
				}
				advertisePlayer.IsStartPlay = false;
			}

		}
		private void Timer_Tick(object sender, EventArgs e)
		{
			// A tick always returns to automatic mode, so after a click the next automatic advance
			// updates the index bar again.
			userManualSelection = false;
			PlayImage(1);
		}

        /// <summary>
        /// interval is the fade length in seconds. FillBehavior.Stop returns opacity to its base
        /// value when the fade ends, so the new picture appears fully opaque. A null or empty
        /// collection starts no fade and leaves the index unchanged.
        /// </summary>
        private void PlayImage(double interval)
        {
            if (PicturePathItemSource != null && PicturePathItemSource.Count > 0)
            {
                //先播放渐隐动画，动画完成后再切换图片，
                //这样直接点击导航条选择图片时不会立即跳到下一张，切换动画可以正常显示
                DoubleAnimation doubleAnimation = new DoubleAnimation()
                {
                    From = 1,
                    To = 0.1,
                    Duration = TimeSpan.FromSeconds(interval),
                    FillBehavior = FillBehavior.Stop,

                };
                doubleAnimation.Completed += DoubleAnimation_Completed;
                imgAdvertise.BeginAnimation(UserControl.OpacityProperty, doubleAnimation);
            }
        }

        private void DoubleAnimation_Completed(object sender, EventArgs e)
        {
            try
            {
                // An index past the end, for example after items were removed, throws here and is
                // logged below; the wrap check then resets it to 0.
                var curModel = PicturePathItemSource[CurrentIndex];
                // A missing file leaves the previous picture on screen, but the index still
                // advances.
                if (File.Exists(curModel.FullPath))
                {
                    BitmapImage outBitmap = null;
                    var bitmapPath = curModel.Key;
                    if (mCacheDictionary.ContainsKey(bitmapPath))
                    {
                        outBitmap = mCacheDictionary[bitmapPath];
                    }
                    else
                    {
						outBitmap = new BitmapImage(new Uri(curModel.FullPath, UriKind.RelativeOrAbsolute));
						mCacheDictionary.AddOrUpdate(bitmapPath, outBitmap, (key, oldBitmap) => outBitmap);
                    }
                    imgAdvertise.Source = outBitmap;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
            // After a click, the selection in indexController is not overwritten.
            if (!userManualSelection)
            {
                this.indexController.SelectedIndex = this.CurrentIndex;
            }
            // With 3 pictures the index runs 0, 1, 2, then wraps to 0, so CurrentIndex names the
            // next picture to show.
            CurrentIndex++;
            if (CurrentIndex >= PicturePathItemSource.Count)
            {
                CurrentIndex = 0;
            }
        }
        private static void OnRollIntervalChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			AdvertisePlayer advertisePlayer = sender as AdvertisePlayer;
			if (advertisePlayer != null)
			{
				// Zero or negative values are ignored and the timer keeps its previous interval.
				if (advertisePlayer.RollInterval > 0)
				{
					advertisePlayer.timer.Interval = new TimeSpan(0, 0, advertisePlayer.RollInterval);
				}
			}
		}

		private static void OnPicturePathItemSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			// The property holds PictureModel collections; changes to them rebuild the page dots.
			var advertisePlayer = sender as AdvertisePlayer;
			var oldPictures = args.OldValue as ObservableCollection<PictureModel>;
			var newPictures = args.NewValue as ObservableCollection<PictureModel>;
			if (oldPictures != null && advertisePlayer != null)
			{
				// Unhooking the old collection stops its later changes from rebuilding this
				// control's page items.
				oldPictures.CollectionChanged -= advertisePlayer.Pictures_CollectionChanged;
			}
			if (newPictures != null && advertisePlayer != null)
			{
				newPictures.CollectionChanged += advertisePlayer.Pictures_CollectionChanged;
			}
			if (advertisePlayer != null)
			{
				advertisePlayer.RefreshShowIndexControl();
			}
		}

		private void Pictures_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			RefreshShowIndexControl();
		}

		private void RefreshShowIndexControl()
		{
			if (this.PicturePathItemSource != null && PicturePathItemSource.Any())
			{
				var pictureCount = PicturePathItemSource.Count;
				ObservableCollection<PageModel> obserPicPages = new ObservableCollection<PageModel>();
				// One PageModel per picture, with its zero-based index as display text; 3 pictures
				// give pages "0", "1", "2".
				for (int i = 0; i < pictureCount; i++)
				{
					var page = new PageModel()
					{
						PageIndex = i,
						DisplayText = i.ToString()
					};
					obserPicPages.Add(page);
				}
				// A new collection replaces the old one on each rebuild; CurrentIndex is not reset
				// here.
				this.indexController.ItemsSource = obserPicPages;
			}
			else
			{
				this.indexController.ItemsSource = null;
			}
		}

		private void Border_MouseDown(object sender, MouseButtonEventArgs e)
		{
			Border selectBorder = sender as Border;
			if (selectBorder != null)
			{
				PageModel selectPageModel = selectBorder.Tag as PageModel;
				if (selectPageModel != null)
				{
					// The chosen picture appears when the one-second fade finishes; the timer
					// keeps running, so its next tick continues from the following index.
					this.CurrentIndex = selectPageModel.PageIndex;
					this.userManualSelection = true;
					this.PlayImage(1);
				}
			}
		}
	}
}
