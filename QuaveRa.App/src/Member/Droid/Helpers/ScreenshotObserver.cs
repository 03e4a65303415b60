/*
 * Watches the external MediaStore images collection and raises ScreenshotDetected once for each
 * content URI it has not seen before. Start registers the observer with the activity's content
 * resolver; Stop unregisters it and forgets the URIs it has seen. Without storage read permission,
 * every new URI is reported at Low confidence. Otherwise the image's file path, or on newer
 * Android its name and relative path, is queried, and High is reported only when one of them
 * contains "Screenshot", ignoring case. Change callbacks run through a handler on the main looper.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Provider;
using AndroidX.Core.Content;
using Uri = Android.Net.Uri;

namespace QuaveRa.App.Member.Droid.Helpers
{
    public class ScreenshotObserver : ContentObserver
    {
        /// <summary>
        /// nameof yields the literal "Screenshot", which is matched case-insensitively against
        /// paths and file names.
        /// </summary>
        private const string Screenshot = nameof(Screenshot);
        private readonly MainActivity _mainActivity;
        /// <summary>
        /// URIs that have already been handled, so repeated notifications for one image raise the
        /// event only once. Only Stop clears the list.
        /// </summary>
        private readonly List<string> _detectedUris = new List<string>();

        /// <summary>
        /// Invoked from OnChange on the main looper thread, and only after the URI has been
        /// checked.
        /// </summary>
        public EventHandler<ScreenshotDetectedArgs> ScreenshotDetected;

        /// <summary>
        /// Giving the base a handler on the activity's main looper makes OnChange run on the UI
        /// thread.
        /// </summary>
        public ScreenshotObserver(MainActivity mainActivity) : base(new Handler(mainActivity.MainLooper))
        {
            _mainActivity = mainActivity;
        }

        public void Start()
        {
            try
            {
                // true also delivers changes to descendant URIs, so each individual image URI
                // under the collection reaches OnChange.
                _mainActivity.ContentResolver.RegisterContentObserver(MediaStore.Images.Media.ExternalContentUri, true, this);
            }
            catch(Exception ex)
            {
            }
        }

        public void Stop()
        {
            try
            {
                _mainActivity.ContentResolver.UnregisterContentObserver(this);
                _detectedUris.Clear();
            }
            catch(Exception ex)
            {
            }
        }

        public override void OnChange(bool selfChange, Uri uri)
        {
            base.OnChange(selfChange, uri);

            // Two notifications for the same image URI lead to one check and one event.
            if (!_detectedUris.Contains(uri.ToString()))
            {
                _detectedUris.Add(uri.ToString());
                CheckForScreenshot(uri);
            }
        }

        private void TriggerScreenshotDetected(ConfidenceLevel confidenceLevel)
        {
            ScreenshotDetected?.Invoke(this, new ScreenshotDetectedArgs
            {
                ConfidenceLevel = confidenceLevel,
            });
        }

        private void CheckForScreenshot(Uri uri)
        {
            // Check for read permission
            if (ContextCompat.CheckSelfPermission(_mainActivity,Android.Manifest.Permission.ReadExternalStorage) == Android.Content.PM.Permission.Denied)
            {
                // Without permission the file details can't be read, so the change is still
                // reported, but only at Low confidence.
                TriggerScreenshotDetected(ConfidenceLevel.Low);
                return;
            }

            // The relative_path column exists from Android 10 (API 29), so that branch reads it
            // together with the display name. Earlier versions read the _data file path instead.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
            {
                TriggerScreenshotDetected(QueryRelativeDataColumn(uri));
            }
            else
            {
                TriggerScreenshotDetected(QueryDataColumn(uri));
            }
        }

        private ConfidenceLevel QueryDataColumn(Uri uri)
        {
            var confidenceLevel = ConfidenceLevel.Low;
            ICursor cursor = null;

            try
            {
                var projection = new[] { "_data" };

                cursor = _mainActivity.ContentResolver.Query(uri, projection, null, null, null);
                
                var dataColumnIndex = cursor.GetColumnIndex("_data");

                // Only the first row is inspected. For example, a path like
                // /Pictures/Screenshots/a.png gives High. Any exception raised during the query
                // leaves the result at Low.
                if (cursor.MoveToNext() && cursor.GetString(dataColumnIndex).Contains(Screenshot, StringComparison.OrdinalIgnoreCase))
                {
                    confidenceLevel = ConfidenceLevel.High;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Closing in finally releases the cursor whether the query succeeded or threw.
                cursor?.Close();
            }

            return confidenceLevel;
        }

        private ConfidenceLevel QueryRelativeDataColumn(Uri uri)
        {
            var confidenceLevel = ConfidenceLevel.Low;
            ICursor cursor = null;

            try
            {
                var projection = new[]
                {
                    "_display_name",
                    "relative_path",
                };

                cursor = _mainActivity.ContentResolver.Query(uri, projection, null, null, null);

                var dataColumnIndex = cursor.GetColumnIndex("relative_path");
                var displayNameColumnIndex = cursor.GetColumnIndex("_display_name");

                if (cursor.MoveToNext())
                {
                    var screenShotIsScreenshotFile = cursor.GetString(displayNameColumnIndex).Contains(Screenshot, StringComparison.OrdinalIgnoreCase);
                    var pathIsScreenshotPath = cursor.GetString(dataColumnIndex).Contains(Screenshot, StringComparison.OrdinalIgnoreCase);

                    // Either match is enough: a name like "Screenshot_1.png" or a path like
                    // "Pictures/Screenshots/" gives High.
                    if (screenShotIsScreenshotFile || pathIsScreenshotPath)
                    {
                        confidenceLevel = ConfidenceLevel.High;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                cursor?.Close();
            }

            return confidenceLevel;
        }

        /// <summary>
        /// Low means a change was seen but couldn't be confirmed as a screenshot; High means the
        /// name or path matched.
        /// </summary>
        public enum ConfidenceLevel
        {
            Low = 0,
            High = 1,
        }

        public class ScreenshotDetectedArgs : EventArgs
        {
            public ConfidenceLevel ConfidenceLevel { get; set; }
        }
    }
}
