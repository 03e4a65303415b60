/*
 * Shows the timing of the gym-entry QR code as bindable properties for a developer test page. It
 * overrides three UpdateQrCodeDetails hooks from GymEntryQrCodePageViewModel. One copies the five
 * timing values from a temporary code, one maps the backup code's fields and clears the rest, and
 * one clears everything. Each property setter raises PropertyChanged only when the value actually
 * changes.
 */
using NodaTime;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Member;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.GymEntry;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Developer.GymAccess
{
	public class GymAccessQrCodePinTestPageViewModel : GymEntryQrCodePageViewModel
	{
		public Instant? ReceivedAt
		{
			get => _receivedAt;

			set
			{
				// Equals compares the nullable Instant by value, so assigning the same time again
				// raises no notification; the other four properties follow the same pattern.
				if (Equals(ReceivedAt, value)) return;
				_receivedAt = value;
				OnPropertyChanged(nameof(ReceivedAt));
			}
		}
		
		private Instant? _receivedAt;

		public Instant? ExpiresAt
		{
			get => _expiresAt;

			set
			{
				if (Equals(ExpiresAt, value)) return;
				_expiresAt = value;
				OnPropertyChanged(nameof(ExpiresAt));
			}
		}
		
		private Instant? _expiresAt;
		
		public Instant? RefreshAt
		{
			get => _refreshAt;

			set
			{
				if (Equals(RefreshAt, value)) return;
				_refreshAt = value;
				OnPropertyChanged(nameof(RefreshAt));
			}
		}
		
		private Instant? _refreshAt;

		public Duration? RefreshIn
		{
			get => _refreshIn;

			set
			{
				if (Equals(RefreshIn, value)) return;
				_refreshIn = value;
				OnPropertyChanged(nameof(RefreshIn));
			}
		}
		
		private Duration? _refreshIn;

		public Duration? ExpiresIn
		{
			get => _expiresIn;

			set
			{
				if (Equals(ExpiresIn, value)) return;
				_expiresIn = value;
				OnPropertyChanged(nameof(ExpiresIn));
			}
		}
		
		private Duration? _expiresIn;

		public GymAccessQrCodePinTestPageViewModel(ICachedMemberClient memberClient, IDateProvider dateProvider, IConnectionService connectionService, IDisplayService displayService, IAppConfiguration appConfiguration, IQrCodeService qrCodeService, IViewModelBaseServices viewModelBaseServices) : base(memberClient, dateProvider, connectionService, displayService, appConfiguration, qrCodeService, viewModelBaseServices)
		{
			CloseCommand = HandledByPrismAsync(DefaultBackAsync);

			// The hardware back button reuses the close command, so both ways of leaving run
			// DefaultBackAsync.
			OnHardwareBackButton = CloseCommand;
		}

		protected override void UpdateQrCodeDetails(AppModels.Member.TemporaryQRCode temporaryQrCode)
		{
			ReceivedAt = temporaryQrCode.ReceivedAt;
			ExpiresAt = temporaryQrCode.ExpiresAt;
			RefreshAt = temporaryQrCode.RefreshAt;
			RefreshIn = temporaryQrCode.RefreshIn;
			ExpiresIn = temporaryQrCode.ExpiresIn;
		}

		protected override void UpdateQrCodeDetails(BackupQrCode backupQrCode)
		{
			ReceivedAt = backupQrCode.ReceivedAt;
			ExpiresAt = backupQrCode.ExpiresAt;
			// A backup code has no RefreshIn of its own, so its RefreshFrequency fills that slot.
			RefreshIn = backupQrCode.RefreshFrequency;

			// Cleared so that RefreshAt and ExpiresIn left over from an earlier temporary code are
			// not shown alongside backup-code data.
			RefreshAt = null;
			ExpiresIn = null;
		}

		protected override void UpdateQrCodeDetails()
		{
			// Every value is reset to null, so the page shows no timing at all.
			ReceivedAt = null;
			ExpiresAt = null;
			RefreshAt = null;
			RefreshIn = null;
			ExpiresIn = null;
		}
	}
}
