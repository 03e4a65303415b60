/*
 * View model for a modal page that shows a gym entry QR code and keeps it current while the page
 * is active. On activation it loads the member PIN if needed, raises screen brightness and starts
 * a background loop. Each pass of the loop tries a live code under a timeout, falls back to a
 * stored backup code, then either updates refresh progress every 250 ms or counts a failed pass
 * and waits before retrying. Deactivation and closing both hide the code and cancel the loop
 * through the shared token source. The loop and the activation handler share _receivedOn,
 * _refreshAt and _retries.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using NodaTime;
using NodaTime.Extensions;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Member;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.Api.Gateway;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Views.Member.GymEntry
{
    [ResourceClass(Category = "GymEntryQrCodePageText")]
    public class GymEntryQrCodePageViewModel : ModalViewModelBase
    {
        private readonly ICachedMemberClient _memberClient;
        private readonly IDateProvider _dateProvider;
        private readonly IConnectionService _connectionService;
        private readonly IDisplayService _displayService;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IQrCodeService _qrCodeService;
        /// <summary>
        /// Read from configuration by taking the TotalMilliseconds of the configured value. Used as
        /// the wait between passes that ended without any usable code.
        /// </summary>
        private readonly TimeSpan _qrCodeRetryDelay;
        /// <summary>
        /// Upper bound for one live QR code request; GetQrCodeDataOrTimeoutAsync cancels the
        /// request once this elapses.
        /// </summary>
        private readonly TimeSpan _qrCodeApiCallTimeout;
        private const int QrCodeUpdateMs = 250;
        public const float MaxScreenBrightness = 1.0f;
        private const int MaxRetries = 5;
        /// <summary>
        /// Placeholder written into QrCodeValue whenever no valid code should be shown, so a
        /// previous code never stays bound to the view.
        /// </summary>
        private const string QrCodeNotValid = "This code is intentionally not valid";
        /// <summary>
        /// Owned by the running update loop. It is replaced on each activation and set to null once
        /// cancelled, so at most one loop is meant to hold a live token.
        /// </summary>
        private CancellationTokenSource _timerCancellationTokenSource;
        /// <summary>
        /// Local time at which the current code was accepted; together with _refreshAt it spans the
        /// code's lifetime for the progress calculation.
        /// </summary>
        private DateTime _receivedOn;
        private DateTime _refreshAt;
        /// <summary>
        /// Counts consecutive passes that ended with no code. It is reset to zero whenever a live
        /// or backup code is accepted and on each activation. The loop stops once it reaches
        /// MaxRetries.
        /// </summary>
        private int _retries;
        private bool _qrCodeAvailable;
        private bool _qrCodeIsFallback;
        private double _qrCodeRotation;
        private string _qrCodeValue;
        private double _qrCodeTimeToNextRefreshPercent;
        private bool _failedToLoadQrCode;
        private string _memberPin;
        private bool _isMemberPinSecret;
        private bool _isMemberPinVisible;

        #region Qr Code Bindings
        /// <summary>
        /// Each setter returns early on an unchanged value, so bindings only get a change
        /// notification when the value really differs.
        /// </summary>
        public bool QrCodeAvailable { get => _qrCodeAvailable;
            set
            {
                if (_qrCodeAvailable == value) return;
                _qrCodeAvailable = value;
                OnPropertyChanged(nameof(QrCodeAvailable));
            }
        }

        public bool QrCodeIsFallback { get => _qrCodeIsFallback;
            private set
            {
                if (_qrCodeIsFallback == value) return;
                _qrCodeIsFallback = value;
                OnPropertyChanged(nameof(QrCodeIsFallback));
            }
        }

        public double QrCodeRotation { get => _qrCodeRotation;
            set
            {
                if (_qrCodeRotation == value) return;
                _qrCodeRotation = value;
                OnPropertyChanged(nameof(QrCodeRotation));
            }
        }

        public string QrCodeValue { get => _qrCodeValue;
            set
            {
                // Ordinal comparison, so setting the same code text again raises no notification.
                if (string.Equals(_qrCodeValue, value, StringComparison.Ordinal)) return;
                _qrCodeValue = value;
                OnPropertyChanged(nameof(QrCodeValue));
            }
        }

        /// <summary>
        /// Fraction of the current code's lifetime already used, from 0 right after receipt towards
        /// 1 at refresh time. It is set to 0 when the code expires.
        /// </summary>
        public double QrCodeTimeToNextRefreshPercent { get => _qrCodeTimeToNextRefreshPercent;
            set
            {
                if (_qrCodeTimeToNextRefreshPercent == value) return;
                _qrCodeTimeToNextRefreshPercent = value;
                OnPropertyChanged(nameof(QrCodeTimeToNextRefreshPercent));
            }
        }

        public bool FailedToLoadQrCode { get => _failedToLoadQrCode;
            set
            {
                if (_failedToLoadQrCode == value) return;
                _failedToLoadQrCode = value;
                OnPropertyChanged(nameof(FailedToLoadQrCode));
            }
        }

        public string MemberPin { get => _memberPin;
            private set
            {
                if (string.Equals(_memberPin, value, StringComparison.Ordinal)) return;
                _memberPin = value;
                OnPropertyChanged(nameof(MemberPin));
            }
        }

        public bool IsMemberPinSecret { get => _isMemberPinSecret;
            private set
            {
                if (_isMemberPinSecret == value) return;
                _isMemberPinSecret = value;
                OnPropertyChanged(nameof(IsMemberPinSecret));
            }
        }

        public bool IsMemberPinVisible { get => _isMemberPinVisible;
            private set
            {
                if (_isMemberPinVisible == value) return;
                _isMemberPinVisible = value;
                OnPropertyChanged(nameof(IsMemberPinVisible));
            }
        }
        #endregion

        #region Commands
        public ICommand HowToUseCommand { get; }

        public ICommand TogglePinReminderCommand { get; }

        public ICommand EnteredGymCommand { get; }
        #endregion

        /// <summary>
        /// Eight quarter-turn counts, indexed by minute. GetQrCodeRotationAngle multiplies the
        /// chosen entry by 90 to get degrees.
        /// </summary>
        private readonly int[] _rotationPattern = { 0, 2, 1, 3, 2, 1, 0, 3 };

        public GymEntryQrCodePageViewModel(ICachedMemberClient memberClient,
                                           IDateProvider dateProvider,
                                           IConnectionService connectionService,
                                           IDisplayService displayService,
                                           IAppConfiguration appConfiguration,
                                           IQrCodeService qrCodeService,
                                           IViewModelBaseServices viewModelBaseServices) : base(viewModelBaseServices)
        {
            _memberClient = memberClient;
            _dateProvider = dateProvider;
            _connectionService = connectionService;
            _displayService = displayService;
            _appConfiguration = appConfiguration;
            _qrCodeService = qrCodeService;
            HowToUseCommand = HandledByPrismAsync(HowToUseAsync);
            TogglePinReminderCommand = HandledByPrism(TogglePinReminder);
            EnteredGymCommand = HandledByPrismAsync(CloseAsync);
            // The hardware back button runs the same close path as the entered-gym command, so it
            // also hides the code and stops the loop.
            OnHardwareBackButton = EnteredGymCommand;
            // When the feature switch is off, ShowMemberPinAsync never fetches a PIN.
            IsMemberPinVisible = FeatureSwitchProvider.Gym.Access.ShowPinReminderOnQRPage;
            IsMemberPinSecret = true;
            _qrCodeRetryDelay = TimeSpan.FromMilliseconds(appConfiguration.QrCode.RetryDelayMilliseconds.TotalMilliseconds);
            _qrCodeApiCallTimeout = TimeSpan.FromMilliseconds(appConfiguration.QrCode.RequestTimeoutMilliseconds.TotalMilliseconds);

            // Starts in the hidden state so the view never binds a null code before the first
            // fetch.
            HideQrCode();
        }

        protected override async Task OnIsActiveChangedAsync()
        {
            await base.OnIsActiveChangedAsync();

            if (IsActive)
            {
                await ShowMemberPinAsync();
                SetScreenBrightnessToMax();

                // Cancels any loop left from an earlier activation before starting a new one, so
                // two loops never write the same fields at once.
                _timerCancellationTokenSource?.Cancel();
                _timerCancellationTokenSource = new CancellationTokenSource();
                // A fresh activation gets the full MaxRetries budget again, even if the last loop
                // stopped after five failures.
                _retries = 0;

                FireAndForgetStatusHelper.Run(UpdateQrCodeAsync(_timerCancellationTokenSource.Token), _timerCancellationTokenSource);
            }
            else
            {
                // Hides before cancelling, so the code is gone from the view even if the loop is
                // mid-pass.
                HideQrCode();

                CancelQrCodeUpdateTimer();
                ResetScreenBrightness();
            }
        }

        private async Task ShowMemberPinAsync()
        {
            // Fetches only while no PIN is held. A null member leaves MemberPin null, so the next
            // activation tries again.
            if (IsMemberPinVisible && string.IsNullOrEmpty(MemberPin))
            {
                MemberDetails member = await _memberClient.GetMemberDetailsAsync();
                MemberPin = member?.GymAccessPin;
            }
        }

        private void SetScreenBrightnessToMax()
        {
            _displayService.SetBrightness(MaxScreenBrightness);
        }

        private void ResetScreenBrightness()
        {
            _displayService.ResetBrightness();
        }

        private void CancelQrCodeUpdateTimer()
        {
            _timerCancellationTokenSource?.Cancel();
            _timerCancellationTokenSource = null;
        }

        private void TogglePinReminder()
        {
            IsMemberPinSecret = !IsMemberPinSecret;
        }

        private Task HowToUseAsync()
        {
            return OnNavigateModalRequest("GymEntryExplanationPage", null);
        }

        /// <summary>
        /// Runs the refresh loop on the thread pool. Cancellation surfaces as TaskCanceledException
        /// from GetQrCodeDataOrTimeoutAsync or Task.Delay and ends the loop quietly. An expired
        /// code starts a new pass at once without a delay or a retry count.
        /// </summary>
        private Task UpdateQrCodeAsync(CancellationToken cancellationToken)
        {
            return Task.Run(async () =>
                                  {
                                      try
                                      {
                                          while (_retries < MaxRetries)
                                          {
                                              if (!QrCodeAvailable)
                                              {
                                                  // Without internet access the live request is
                                                  // skipped and the pass goes straight to the backup
                                                  // code.
                                                  if (_connectionService.InternetAccessAvailable())
                                                  {
                                                      TemporaryQRCode tempQrCode = await GetQrCodeDataOrTimeoutAsync(cancellationToken);
                                                      DateTime receivedOn = _dateProvider.GetCurrentBusinessDateTime();
                                                      if (_qrCodeService.IsQrCodeValid(tempQrCode, receivedOn.ToInstant()))
                                                      {
                                                          _receivedOn = receivedOn;
                                                          // The refresh time comes from the server code, while
                                                          // _receivedOn is the local business time of receipt.
                                                          _refreshAt = tempQrCode.RefreshAt.ToDateTimeUtc();
                                                          _retries = 0;
                                                          QrCodeRotation = GetQrCodeRotationAngle(_receivedOn);
                                                          QrCodeValue = tempQrCode.QrCode;
                                                          QrCodeIsFallback = false;
                                                          FailedToLoadQrCode = false;
                                                          QrCodeAvailable = true;
                                                          UpdateQrCodeDetails(tempQrCode);
                                                          // Stores the accepted live code with its receipt
                                                          // instant as the backup for later offline passes,
                                                          // without waiting for the save.
                                                          FireAndForgetStatusHelper.Run(SaveBackupQrCode(tempQrCode, _receivedOn.ToInstant()));
                                                      }
                                                  }
                                              }

                                              // Taken after any live fetch, so it is never earlier
                                              // than a freshly set _receivedOn. Every check below
                                              // in this pass uses this one timestamp.
                                              DateTime now = _dateProvider.GetCurrentBusinessDateTime();
                                              if (!QrCodeAvailable)
                                              {
                                                  BackupQrCode backupQrCode = await _qrCodeService.GetBackupQrCodeAsync();
                                                  if (_qrCodeService.IsQrCodeValid(backupQrCode, now.ToInstant()))
                                                  {
                                                      _receivedOn = now;
                                                      // A backup code has no server refresh time, so its
                                                      // lifetime is its RefreshFrequency counted from now.
                                                      // For example, a 30 s frequency read at 10:00:00
                                                      // gives a refresh at 10:00:30.
                                                      _refreshAt = _receivedOn.Add(TimeSpan.FromSeconds(backupQrCode.RefreshFrequency.TotalSeconds));
                                                      _retries = 0;
                                                      QrCodeValue = backupQrCode.QrCode;
                                                      QrCodeIsFallback = true;
                                                      QrCodeRotation = GetQrCodeRotationAngle(now);
                                                      FailedToLoadQrCode = false;
                                                      QrCodeAvailable = true;
                                                      UpdateQrCodeDetails(backupQrCode);
                                                  }
                                                  else
                                                  {
                                                      // Only set when both the live attempt and the backup
                                                      // failed in this pass. It is cleared again as soon
                                                      // as either succeeds.
                                                      FailedToLoadQrCode = true;
                                                  }
                                              }

                                              if (QrCodeAvailable)
                                              {
                                                  // Once the refresh time is reached the code is
                                                  // withdrawn, and the next pass fetches a new one
                                                  // without waiting.
                                                  if (now >= _refreshAt)
                                                  {
                                                      // Qr Code no longer valid
                                                      QrCodeAvailable = false;
                                                      QrCodeValue = QrCodeNotValid;
                                                      QrCodeTimeToNextRefreshPercent = 0;
                                                  }
                                                  else
                                                  {
                                                      TimeSpan totalSpan = _refreshAt - _receivedOn;
                                                      TimeSpan timeToNextRefresh = _refreshAt - now;
                                                      // Example: received 10:00:00, refresh at 10:00:30,
                                                      // now 10:00:12. That gives a total of 30 s, 18 s
                                                      // remaining and a ratio of 0.6, so the bound value
                                                      // is 0.4.
                                                      double percent = timeToNextRefresh.TotalSeconds / totalSpan.TotalSeconds;
                                                      QrCodeTimeToNextRefreshPercent = 1 - percent;
                                                      await Task.Delay(QrCodeUpdateMs, cancellationToken);
                                                  }
                                              }
                                              else
                                              {
                                                  // Hook for derived classes on a pass that ended
                                                  // without a code. It is called before the retry
                                                  // count goes up.
                                                  UpdateQrCodeDetails();
                                                  _retries++;

                                                  await Task.Delay(_qrCodeRetryDelay, cancellationToken);
                                              }
                                          }
                                      }
                                      catch (TaskCanceledException)
                                      {
                                      }
                                  }, cancellationToken);
        }

        private int GetQrCodeRotationAngle(DateTime now)
        {
            // Picks the pattern entry by minute modulo 8. For example, minute 13 gives index 5 and
            // entry 1, so 90 degrees. Minute 6 gives entry 0, so no rotation.
            return _rotationPattern[now.Minute % _rotationPattern.Length] * 90;
        }

        /// <summary>
        /// Races the live request against a delay and returns null on timeout or on any failure
        /// other than cancellation.
        /// </summary>
        private async Task<TemporaryQRCode> GetQrCodeDataOrTimeoutAsync(CancellationToken cancellationToken)
        {
            TemporaryQRCode qrCodeData = null;
            // The client source lets a timeout cancel only the request. The linked source also
            // cancels it when the page's loop token is cancelled.
            using (CancellationTokenSource clientCancellationTokenSource = new CancellationTokenSource())
            using (CancellationTokenSource cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, clientCancellationTokenSource.Token))
            using (CancellationTokenSource timeoutCancellationTokenSource = new CancellationTokenSource())
            {
                try
                {
                    Task timeoutTask = Task.Delay(_qrCodeApiCallTimeout, timeoutCancellationTokenSource.Token);
                    Task<TemporaryQRCode> qrCodeTask = _qrCodeService.GetLiveQrCodeAsync(cancellationTokenSource.Token);
                    Task completedTask = await Task.WhenAny(qrCodeTask, timeoutTask);
                    if (completedTask == qrCodeTask)
                    {
                        // Stops the pending delay once the request finishes first.
                        timeoutCancellationTokenSource.Cancel();
                        qrCodeData = await qrCodeTask;
                    }
                    else
                    {
                        // On timeout the request is cancelled but not awaited, and qrCodeData
                        // stays null.
                        clientCancellationTokenSource.Cancel();
                    }
                }
                catch (TaskCanceledException)
                {
                    // Rethrown so that cancelling the page's loop also ends the loop in
                    // UpdateQrCodeAsync.
                    throw;
                }
                catch (Exception)
                {
                }
            }

            return qrCodeData;
        }

        /// <summary>
        /// Runs the save on the thread pool so the loop is not held up by storage work.
        /// </summary>
        private Task SaveBackupQrCode(TemporaryQRCode tempQrCode, Instant now)
        {
            return Task.Run(() => _qrCodeService.SaveBackupQrCode(tempQrCode, now));
        }

        private Task CloseAsync()
        {
            // Hides the code and cancels the loop before the modal closes, the same order as
            // deactivation.
            HideQrCode();
            CancelQrCodeUpdateTimer();
            return DefaultCloseAsync();
        }

        private void HideQrCode()
        {
            QrCodeAvailable = false;
            QrCodeValue = QrCodeNotValid;
        }

        /// <summary>
        /// Empty hooks for derived classes: one after a live code is accepted, one after a backup
        /// code is accepted, and the parameterless one after a failed pass.
        /// </summary>
        protected virtual void UpdateQrCodeDetails(TemporaryQRCode temporaryQrCode)
        {
        }

        protected virtual void UpdateQrCodeDetails(BackupQrCode backupQrCode)
        {
        }

        protected virtual void UpdateQrCodeDetails()
        {
        }
    }
}
