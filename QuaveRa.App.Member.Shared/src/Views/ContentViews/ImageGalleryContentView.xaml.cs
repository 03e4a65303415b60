/*
 * Plays a list of image names as a slideshow by cross-fading between two stacked Image children,
 * Image1 and Image2, which swap primary and secondary roles after each fade. Setting Images copies
 * the list and may shuffle it, and turning IsAnimating on starts or resumes the sequence. Each
 * step advances an enumerator and fades the next image in over FadeDuration milliseconds. It then
 * waits ImageDelay milliseconds in a background delay before returning to the main thread. When
 * the enumerator runs out or animation has been switched off, the enumerator is cleared,
 * CompletedCommand runs, and the sequence restarts if Loop is set. Setting Source shows an image
 * at once without a fade.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Ioc;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Helpers;
using QuaveRa.App.Member.Shared.Providers.Images;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageGalleryContentView
    {
        #region Constants

        /// <summary>
        /// Milliseconds waited before the first image when ContinueAnimation has to restart from
        /// the beginning because no enumerator is held.
        /// </summary>
        private const int InitialStartAnimationDelay = 500;

        /// <summary>
        /// Name under which the cross-fade is committed on this view, so DisplayImageNow can abort
        /// it by the same name.
        /// </summary>
        private const string AnimationId = "CrossFade";

        #endregion

        /// <summary>
        /// Declared new because it hides an inherited Source member. Only a non-null ImageSource is
        /// acted on, by showing it immediately without a fade; null is ignored.
        /// </summary>
        public static new readonly BindableProperty SourceProperty = BindableProperty.Create(
            nameof(Source), 
            typeof(ImageSource), 
            typeof(ImageGalleryContentView), 
            propertyChanged: SourcePropertyChanged,
            defaultBindingMode: BindingMode.OneWay);
        
        /// <summary>
        /// OneWayToSource: the control writes this value out to the binding source. It is only
        /// assigned in DisplayImages, and only when Random shuffles the list.
        /// </summary>
        public static readonly BindableProperty FirstImageProperty = BindableProperty.Create(
            nameof(FirstImage), 
            typeof(ImageSource), 
            typeof(ImageGalleryContentView), 
            defaultBindingMode: BindingMode.OneWayToSource);

        /// <summary>
        /// Only a change to true is acted on, through ContinueAnimation. Setting it false does
        /// nothing here and is only noticed the next time WaitForNextImage runs.
        /// </summary>
        public static readonly BindableProperty IsAnimatingProperty = BindableProperty.Create(
            nameof(IsAnimating), 
            typeof(bool), 
            typeof(ImageGalleryContentView), 
            null, 
            BindingMode.OneWay, 
            null,
            IsAnimatingPropertyChanged);
        
        /// <summary>
        /// A non-null new value is copied to a list and may start the animation; null is ignored
        /// and the previous list stays in use.
        /// </summary>
        public static readonly BindableProperty ImagesProperty = BindableProperty.Create(
            nameof(Images), 
            typeof(IEnumerable<string>), 
            typeof(ImageGalleryContentView), 
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: ImagesPropertyChanged);
        
        /// <summary>
        /// Executed each time a sequence completes, but only if CanExecute with CommandParameter
        /// returns true.
        /// </summary>
        public static readonly BindableProperty CompletedCommandProperty = BindableProperty.Create(
            nameof(CompletedCommand),
            typeof(ICommand), 
            typeof(ImageGalleryContentView),
            defaultBindingMode: BindingMode.OneWay);
        
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            nameof(CommandParameter), 
            typeof(object), 
            typeof(ImageGalleryContentView),
            defaultBindingMode: BindingMode.OneWay);

        public new ImageSource Source
        {
            get => (ImageSource) GetValue(SourceProperty);
            set
            {
                // The equality check skips SetValue for an unchanged value, so neither the change
                // handler nor the extra notification fires again.
                if (Equals(Source, value))
                {
                    return;
                }

                SetValue(SourceProperty, value);
                OnPropertyChanged();
            }
        }

        public ImageSource FirstImage
        {
            get => (ImageSource)GetValue(FirstImageProperty);

            set
            {
                if (Equals(FirstImage, value))
                {
                    return;
                }

                SetValue(FirstImageProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plain CLR property, not bindable: the length of each cross-fade in milliseconds, cast to
        /// uint when the animation is committed.
        /// </summary>
        public int FadeDuration
        {
            get => _fadeDuration;
            set
            {
                if (_fadeDuration == value)
                {
                    return;
                }

                _fadeDuration = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Milliseconds waited after each fade before the next image. A value of 0 makes
        /// WaitForNextImage show the next image synchronously, with no background task.
        /// </summary>
        public int ImageDelay 
        {
            get => _imageDelay;
            set
            {
                if (_imageDelay == value)
                {
                    return;
                }

                _imageDelay = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read only when Images is set; changing it afterwards does not reshuffle the current
        /// list.
        /// </summary>
        public bool Random
        {
            get => _random;
            set
            {
                if (_random == value)
                {
                    return;
                }

                _random = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Checked in CompleteImageSequence. When it is true and the list is non-empty, the
        /// sequence restarts from its first item with no delay.
        /// </summary>
        public bool Loop
        {
            get => _loop;
            set
            {
                if (_loop == value)
                {
                    return;
                }

                _loop = value;
                OnPropertyChanged();
            }
        }

        public bool IsAnimating
        {
            get => (bool) GetValue(IsAnimatingProperty);
            set
            {
                if (IsAnimating == value)
                {
                    return;
                }

                SetValue(IsAnimatingProperty, value);
                OnPropertyChanged();
            }
        }

        public IEnumerable<string> Images
        {
            get => (IEnumerable<string>) GetValue(ImagesProperty);
            set
            {
                if (Equals(Images, value))
                {
                    return;
                }

                SetValue(ImagesProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand CompletedCommand
        {
            get => (ICommand) GetValue(CompletedCommandProperty);
            set
            {
                if (Equals(CompletedCommand, value))
                {
                    return;
                }

                SetValue(CompletedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set
            {
                if (Equals(CommandParameter, value))
                {
                    return;
                }

                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Resolved in the constructor; maps a file name to the value actually assigned to the
        /// Image views.
        /// </summary>
        private readonly IBrandImageProvider _brandImageProvider;

        /// <summary>
        /// The primary view is the fully visible one, and the secondary view receives the incoming
        /// image. A null primary means the next display is shown directly without a fade.
        /// </summary>
        private Image _primaryImage;
        private Image _secondaryImage;
        /// <summary>
        /// Position in _currentImages. Null means no sequence is in progress, so ContinueAnimation
        /// starts over instead of resuming.
        /// </summary>
        private IEnumerator<string> _enumerator;
        private IEnumerable<string> _currentImages;
        /// <summary>
        /// Owns the pending delay between images. It is replaced on every WaitForNextImage call, so
        /// only the latest wait can show an image.
        /// </summary>
        private CancellationTokenSource _delayCts;
        /// <summary>
        /// ToString text of the image last shown, used to skip a fade to the same image.
        /// </summary>
        private string _lastImage;
        /// <summary>
        /// Both are in milliseconds, so by default an image is replaced every two seconds: a 1000
        /// ms fade plus a 1000 ms wait.
        /// </summary>
        private int _fadeDuration = 1000, _imageDelay = 1000;
        private bool _random;
        private bool _loop;

        public ImageGalleryContentView()
        {
            InitializeComponent();
            // Resolved after InitializeComponent, from the static container rather than a
            // constructor parameter.
            _brandImageProvider = ContainerProvider.Container.Resolve<IBrandImageProvider>();
        }

        #region Data Binding Handlers

        [SuppressMessage("ReSharper", "InvertIf")]
        private static void IsAnimatingPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                // Only a transition to true acts; false or null falls through.
                if (newValue is bool isRunning && isRunning)
                {
                    var mControl = (ImageGalleryContentView) bindable;
                    mControl.ContinueAnimation();
                }
            });
        }

        private static void SourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                if (newValue is ImageSource imageSource)
                {
                    var mControl = (ImageGalleryContentView) bindable;
                    mControl.DisplayImageNow(imageSource);
                }
            });
        }

        [SuppressMessage("Style", "IDE0019:Use pattern matching", Justification = "<Pending>")]
        private static void ImagesPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                // Uses as rather than a cast, so a null or non-string sequence is ignored instead
                // of throwing.
                var enumerable = newValue as IEnumerable<string>;
                if (enumerable != null)
                {
                    var control = (ImageGalleryContentView) bindable;
                    control.DisplayImages(enumerable);
                }
            });
        }

        #endregion

        private void DisplayImages(IEnumerable<string> imageSource)
        {
            // ToList takes a snapshot, so later changes to the bound collection do not affect a
            // sequence in progress, and each new enumeration gives the same order.
            _currentImages = imageSource.ToList();

            if (Random)
            {
                var r = new Random();
                // Each element gets one random key and the list is sorted by it. The shuffled
                // order is fixed for this list, so Loop replays the same order.
                _currentImages = _currentImages.OrderBy(a => r.Next()).ToList();

                // Because of the cross fade we need to kick start the animation with the first image
                FirstImage = _brandImageProvider.GetBrandSpecificImageName(_currentImages.FirstOrDefault());
            }

            // If IsAnimating is false, the list is only stored for a later StartAnimation.
            if (IsAnimating)
            {
                // With no delay the first image shows at once. A running sequence is replaced,
                // because the enumerator is recreated and any pending wait is cancelled.
                StartAnimation();
            }
        }

        private void WaitForNextImage(int delay)
        {
            // cancel any previous wait(s)
            _delayCts?.Cancel();
            // Cancelling makes the pending Task.Delay throw TaskCanceledException, which the task
            // swallows, so at most one wait stays live.
            _delayCts = null;

            // Stopping is detected here, between images: whatever was pending finishes first, then
            // the sequence completes and the command runs.
            if (!IsAnimating)
            {
                // animation was cancelled
                CompleteImageSequence();
            }
            else if (delay == 0)
            {
                // if we don't want a delay just go now
                ShowNextImage();
            }
            else
            {
                // A new source for each wait. Its token goes to both Task.Run and Task.Delay, so a
                // cancelled wait never reaches ShowNextImage.
                _delayCts = new CancellationTokenSource();
                var token = _delayCts.Token;

                Task.Run(async () =>
                {
                    try
                    {
                        await Task.Delay(delay, token);

                        // Checked again in case cancellation arrived just as the delay ended.
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }

                        // The delay runs on a thread-pool thread, so the views and the enumerator
                        // are touched only from the main thread.
                        Device.BeginInvokeOnMainThread(ShowNextImage);
                    }
                    catch (Exception ex)
                    {
                        // InvalidOperationException might be brought about by cancelling the animation whilst the action has started
                        // If this happens we just ensure that the Command is called
                        if (ex is TaskCanceledException)
                        {
                            // A cancelled wait means a newer wait or a restart has taken over, so
                            // it must not complete the sequence.
                            return;
                        }

                        // Any other failure ends the sequence, so CompletedCommand still runs.
                        CompleteImageSequence();
                    }
                }, token);
            }
        }

        private void StartAnimation(int delay = 0)
        {
            // clone the enumeration so we don't affect external collections
            _enumerator = _currentImages?.GetEnumerator();

            // With a null list _enumerator is null, so ShowNextImage goes straight to
            // CompleteImageSequence.
            WaitForNextImage(delay);
        }

        private void ContinueAnimation()
        {
            // this is a restart where we have cancelled before enumerating all images
            if (_enumerator == null)
            {
                // Restarts from the first item after the 500 ms initial delay.
                StartAnimation(InitialStartAnimationDelay);
                return;
            }

            // Resumes where the enumerator stopped, showing the next item immediately.
            ShowNextImage();
        }

        private void ShowNextImage()
        {
            // A null enumerator counts as exhausted. Items are strings and are converted to
            // ImageSource implicitly when passed on.
            if (_enumerator?.MoveNext() ?? false)
            {
                DisplayNextImage(_enumerator.Current);
            }
            else
            {
                // finished the sequence
                CompleteImageSequence();
            }
        }

        /// <summary>
        /// Completes the enumeration of the animated sequence resulting
        /// in the enumeration being reset and the Command being called
        /// </summary>
        private void CompleteImageSequence()
        {
            // Marshalled to the main thread because it can be reached from the background delay
            // task.
            Device.BeginInvokeOnMainThread(() => CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                // Reset the enumeration so that repeated calls to the Animation don't error
                _enumerator = null;
                // The command runs before any restart, on every completion, including stops and
                // failures.
                if ((CompletedCommand?.CanExecute(CommandParameter) ?? false))
                {
                    CompletedCommand.Execute(CommandParameter);
                }

                // The Any check keeps an empty list from restarting endlessly. For example, [a, b]
                // with Loop shows a, then b, runs the command, then shows a again at once.
                if (IsAnimating && Loop && (_currentImages?.Any() ?? false))
                {
                    StartAnimation();
                }
            }));
        }

        // Used only for when we need to start the animation or force a new image
        // We simply use the first Image to display this and then thereafter we fade
        private void DisplayImageNow(ImageSource imageSource)
        {
            // Stop any running cross-fade so its finish handler runs before the views are reset.
            this.AbortAnimation(AnimationId);
            // Clearing the primary forces DisplayNextImage into its direct, no-fade branch.
            _primaryImage = null;
            DisplayNextImage(imageSource);
        }

        private void DisplayNextImage(ImageSource imageSource)
        {
            // The very first image we just show it, as there is nothing to cross fade with
            if (_primaryImage == null)
            {
                // Image1 always becomes primary here, whichever view was primary before.
                _primaryImage = Image1;
                _secondaryImage = Image2;
                
                // Only a FileImageSource yields a file name; other source types pass null to the
                // provider.
                var file = (imageSource as FileImageSource)?.File;
                _primaryImage.Source = _brandImageProvider.GetBrandSpecificImageName(file);
                ShowPrimaryImage();
                HideSecondaryImage();
                // Unlike the fade branch, this branch does not call WaitForNextImage, so no next
                // image is scheduled from here.
                _lastImage = imageSource.ToString();
            }
            else
            {
                // The comparison is on ToString text rather than reference equality.
                if (imageSource.ToString() == _lastImage)
                {
                    // if we just choose the same image again, just exit and wait
                    // This is quite rare for more that 1 image
                    WaitForNextImage(ImageDelay);
                }
                else
                {
                    // The incoming image goes into the hidden view at opacity 0 before the fade
                    // starts.
                    QueueSecondaryImageForDisplay(imageSource);

                    // Fade from Image1 to Image2
                    var fadeIn = CreateLinearCrossFadeAnimation();
                    
                    // animate between the two
                    fadeIn.Commit(this, AnimationId, length: (uint)FadeDuration, finished: (value, cancelled) =>
                    {
                        // at the end finish, swap names
                        _lastImage = imageSource.ToString();
                        
                        // This handler ignores cancelled, so an aborted fade also swaps the views
                        // and schedules a wait. The view that faded in becomes primary: after
                        // fading from Image1 to Image2, Image2 is primary and Image1 is reused for
                        // the next image.
                        var secondaryImage = _secondaryImage;
                        var primaryImage = _primaryImage;
                        
                        _primaryImage = secondaryImage;
                        _secondaryImage = primaryImage;

                        // now show and hid the respective images
                        ShowPrimaryImage();
                        // Hiding the old view also resets it to opacity 0, ready for the next
                        // QueueSecondaryImageForDisplay.
                        HideSecondaryImage();
                        
                        // wait for the next image
                        WaitForNextImage(ImageDelay);
                    });
                }
            }
        }

        private void QueueSecondaryImageForDisplay(ImageSource imageSource)
        {
            var file = (imageSource as FileImageSource)?.File;
            _secondaryImage.Source = _brandImageProvider.GetBrandSpecificImageName(file);
            
            // Hide Image2
            _secondaryImage.Opacity = 0;
            // Opacity is set to 0 before IsVisible, so the new image never appears at full opacity
            // before the fade begins.
            _secondaryImage.IsVisible = true;
        }

        private void HideSecondaryImage()
        {
            _secondaryImage.IsVisible = false;
            _secondaryImage.Opacity = 0;
        }

        private void ShowPrimaryImage()
        {
            _primaryImage.IsVisible = true;
            _primaryImage.Opacity = 1;
        }

        private Animation CreateLinearCrossFadeAnimation()
        {
            return new Animation(
                // plot from 0 to 1
                v =>
                {
                    // At v = 0.25 the primary is at 0.75 and the secondary at 0.25; the two always
                    // sum to 1.
                    _primaryImage.Opacity = 1 - v;
                    _secondaryImage.Opacity = 0 + v;
                },
                0,
                1,
                // This is essential to get the desired effect, linear cross-fade
                Easing.Linear);
        }
    }
}
