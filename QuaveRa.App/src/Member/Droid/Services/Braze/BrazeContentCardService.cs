/*
 * Bridges Braze content cards on Android to the shared IContentCard models, gated on the Braze
 * feature switch. When the switch is on at construction, it initialises Braze and subscribes a
 * BrazeContentCardSubscriber whose updates call the current UpdateHandler; Dispose removes that
 * subscription. GetCardsAsync converts the SDK's cached cards into banner, classic or image models
 * on a worker thread. The logging methods find the matching cached SDK card by Id to record
 * clicks, impressions, dismissals and reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Com.Appboy.Models.Cards;
using Com.Braze;
using Com.Braze.Events;
using Java.Lang;
using NodaTime;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Messaging;

namespace QuaveRa.App.Member.Droid.Services.Braze
{
    public class BrazeContentCardService : IBrazeContentCardService
    {
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private BrazeContentCardSubscriber _contentFeedObserver;
        /// <summary>
        /// Fetched from the SDK on every access rather than stored.
        /// </summary>
        private static Com.Braze.Braze Instance => Com.Braze.Braze.GetInstance(Application.Context);
        /// <summary>
        /// Read on each call, so RefreshAsync and GetCardsAsync follow the switch's current state.
        /// The observer is installed only if the switch was on at construction.
        /// </summary>
        private bool IsBrazeContentCardsEnabled => _featureSwitchProvider.Braze.IsAnySwitchEnabled;

        public Action UpdateHandler { get; set; }

        public BrazeContentCardService(IBrazeService brazeService, IFeatureSwitchProvider featureSwitchProvider)
        {
            _featureSwitchProvider = featureSwitchProvider;
            if(IsBrazeContentCardsEnabled)
            {
                brazeService.Init();
                InstallObserver();
            }
        }

        private void InstallObserver()
        {
            if(_contentFeedObserver == null)
            {
                // The lambda reads UpdateHandler when each update arrives, so a handler assigned
                // after subscription is still called. With no handler set, updates are ignored.
                _contentFeedObserver = new BrazeContentCardSubscriber(() =>
                {
                    UpdateHandler?.Invoke();
                });

                Instance.SubscribeToContentCardsUpdates(_contentFeedObserver);
            }
        }

        public void Dispose()
        {
            RemoveObserver();
        }

        private void RemoveObserver()
        {
            if(_contentFeedObserver != null)
            {
                // Unsubscribes for the content-cards-updated event type only. Clearing the field
                // lets InstallObserver subscribe again and makes a repeated Dispose do nothing.
                Instance.RemoveSingleSubscription(_contentFeedObserver, Class.FromType(typeof(ContentCardsUpdatedEvent)));
                _contentFeedObserver = null;
            }
        }

        public Task RefreshAsync()
        {
            if (!IsBrazeContentCardsEnabled)
            {
                return Task.CompletedTask;
            }

            // Runs the refresh request on a worker thread; the returned task covers only the
            // request call itself.
            return Task.Run(() => { Instance.RequestContentCardsRefresh(false); });
        }

        public Task<List<IContentCard>> GetCardsAsync()
        {
            if (!IsBrazeContentCardsEnabled)
            {
                return Task.FromResult(new List<IContentCard>());
            }

            return Task.Run(() =>
            {
                // Cards of any type not matched below are left out of the result, and a null cache
                // gives an empty list.
                var cards = Instance.CachedContentCards;
                var list = new List<IContentCard>();
                if (cards == null)
                {
                    return list;
                }

                foreach (var card in cards)
                {
                    ContentCardModel contentCard = null;

                    if (card is BannerImageCard bannerImageCard)
                    {
                        // The SDK's aspect ratio is stored inverted: a ratio of 2.0 becomes 0.5 in
                        // the model.
                        contentCard = new BannerCardModel
                        {
                            AspectRatio = 1f / bannerImageCard.AspectRatio,
                            ImageUrl = bannerImageCard.ImageUrl
                        };
                    }
                    else if (card is ShortNewsCard shortNewsCard)
                    {
                        // Short news and text announcement cards both become classic models. The
                        // announcement branch sets no image, so its ImageUrl stays unset.
                        contentCard = new ClassicCardModel()
                        {
                            ImageUrl = shortNewsCard.ImageUrl,
                            Title = shortNewsCard.Title,
                            Description = shortNewsCard.Description,
                            UrlText = shortNewsCard.Domain
                        };
                    }
                    else if (card is CaptionedImageCard captionedImageCard)
                    {
                        contentCard = new ImageCardModel()
                        {
                            AspectRatio = 1f / captionedImageCard.AspectRatio,
                            ImageUrl = captionedImageCard.ImageUrl,
                            Title = captionedImageCard.Title,
                            Description = captionedImageCard.Description,
                            UrlText = captionedImageCard.Domain
                        };
                    }
                    else if(card is TextAnnouncementCard textAnnouncementCard)
                    {
                        contentCard = new ClassicCardModel()
                        {
                            Title = textAnnouncementCard.Title,
                            Description = textAnnouncementCard.Description,
                            UrlText = textAnnouncementCard.Domain
                        };
                    }

                    if (contentCard != null)
                    {
                        contentCard.Created = FromUnixTimestamp(card.Created);
                        contentCard.Expires = FromUnixTimestamp(card.ExpiresAt);
                        contentCard.Extras = ConvertJavaDictionary(card.Extras);
                        contentCard.Id = card.Id;
                        contentCard.Url = card.Url;
                        contentCard.IsPinned = card.Pinned;
                        contentCard.IsRead = card.Viewed;
                        contentCard.IsDismissed = card.Dismissed;
                        // True for any URL starting with http in any letter case, which includes
                        // https. A null Url gives false.
                        contentCard.IsExternalUrl = card.Url?.StartsWith("http", StringComparison.InvariantCultureIgnoreCase) ?? false;
                        list.Add(contentCard);
                    }
                }

                return list;
            });
        }

        public void LogDisplayed()
        {
        }

        public void LogCardClicked(IContentCard contentCard)
        {
            var card = GetCardFromId(contentCard);
            card?.LogClick();
        }

        public void LogCardImpression(IContentCard contentCard)
        {
            var card = GetCardFromId(contentCard);
            card?.LogImpression();
        }

        public void LogCardDismissed(IContentCard contentCard)
        {
            var card = GetCardFromId(contentCard);
            if (card != null)
            {
                // Marks both the cached SDK card and the passed model. When no SDK card matches,
                // the model is still marked.
                card.Dismissed = true;
            }
            if (contentCard is ContentCardModel c)
            {
                c.IsDismissed = true;
            }
        }

        public void LogCardRead(IContentCard contentCard)
        {
            var card = GetCardFromId(contentCard);
            if (card != null)
            {
                // Besides Viewed, sets IndicatorHighlighted on the SDK card. The model's IsRead is
                // set even when no SDK card matches.
                card.Viewed = true;
                card.IndicatorHighlighted = true;
            }
            if (contentCard is ContentCardModel c)
            {
                c.IsRead = true;
            }
        }

        private LocalDateTime FromUnixTimestamp(long timestamp)
        {
            // Treats the value as Unix seconds. Multiplying by ten million gives 100-nanosecond
            // ticks, so 90 becomes 900,000,000 ticks, 90 seconds after the epoch. The result is
            // the local time in the device's default zone.
            return new ZonedDateTime(Instant.FromUnixTimeTicks(timestamp * 10000000), DateTimeZoneProviders.Tzdb.GetSystemDefault()).LocalDateTime;
        }

        private Card GetCardFromId(IContentCard contentCard)
        {
            if (contentCard is ContentCardModel card && Instance.CachedContentCards != null)
            {
                // Linear search of a fresh list copy of the SDK cache by Id. Returns null for
                // input that is not a ContentCardModel, or when no card matches.
                return Instance.CachedContentCards.ToList().Find(c => c.Id == card.Id);
            }

            return null;
        }

        private IDictionary<string, string> ConvertJavaDictionary(IDictionary<string, string> userInfo)
        {
            // Copies the map into a .NET dictionary keyed by each key's string form. A null map
            // yields null, and null values stay null.
            return userInfo?.Keys?.ToDictionary(key => key.ToString(), key => userInfo[key]?.ToString());
        }

        public int BadgeCount { get; set; }
    }
}
