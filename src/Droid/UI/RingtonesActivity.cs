/*
 * Lists the bundled ringtones, plays one on tap, or copies it into the device's public Ringtones
 * folder. The list is rebuilt in OnResume from the view model, and each row's buttons call Play or
 * BajarRingtone with the position stored in the row's tag. Each ringtone is an asset named after
 * its File value plus ".aac". A single MediaPlayer is reused across plays and released in
 * OnDestroy.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorleNo.Core.Model;
using NorleNo.Core.ViewModels;
using NorleNo.Droid.Utilities;
using Java.IO;
using Ringtone = NorleNo.Core.Model.Ringtone;


namespace NorleNo.Droid.UI
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class RingtonesActivity : ListActivity
    {
        private static readonly string TAG = LogUtils.MakeLogTag("RingtonesActivity");

        private readonly RingtonViewModel _viewModel;
        private MediaPlayer _player;

        /// <summary>
        /// Static so the nested adapter can use it; set in OnCreate, which runs before OnResume
        /// fills the list.
        /// </summary>
        private static Typeface _font;

        public RingtonesActivity()
        {
            _viewModel = new RingtonViewModel(Application.CoreService);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            LogUtils.LogInfo(TAG, "OnCreate");

            SetContentView(Resource.Layout.Playlist);

            _font = Typeface.CreateFromAsset(Assets, "fonts/Swiss721BT.ttf");

            var tvHeaderName = FindViewById<TextView>(Resource.Id.tv_titulo);
            tvHeaderName.Text = "Ringtones".ToUpper();
            tvHeaderName.Typeface = _font;
        }


        /// <summary>
        /// Example: File "risa" is copied from asset "risa.aac" to "&lt;public Ringtones
        /// dir&gt;/risa.aac", replacing any earlier copy. The media scanner broadcast then
        /// registers the new file so the system lists it. Any exception is only logged, so the user
        /// sees no toast on failure.
        /// </summary>
        protected void BajarRingtone(int position)
        {
            try
            {
                Ringtone ringtone = _viewModel.ListRingtons[position];

                File path = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryRingtones);
                string nameFile = path + "/" + ringtone.File + ".aac";
                if (System.IO.File.Exists(nameFile))
                {
                    System.IO.File.Delete(nameFile);
                }

                using (var assetStream = Assets.Open(ringtone.File + ".aac"))
                using (var fileStream = System.IO.File.Open(nameFile, System.IO.FileMode.Create))
                    assetStream.CopyTo(fileStream);

                Intent scanIntent = new Intent(Intent.ActionMediaScannerScanFile);
                Android.Net.Uri fileUri = Android.Net.Uri.FromFile(new File(nameFile));
                scanIntent.SetData(fileUri);
                SendBroadcast(scanIntent);

                Toast.MakeText(this, "El ringtone \"" + ringtone.File + "\" se bajo correctamente. Gracias", ToastLength.Long).Show();
            }
            catch (Exception ex)
            {
                LogUtils.LogError(TAG, "BajarRingtone:" + ex, ex);
            }

        }

        /// <summary>
        /// A player that has already been used is reset before a new data source is set, since a
        /// MediaPlayer accepts SetDataSource only from its idle state. Prepare runs synchronously
        /// before Start; only Java exceptions are caught.
        /// </summary>
        protected void Play(int position)
        {
            Ringtone ringtone = _viewModel.ListRingtons[position];

            try
            {
                AssetFileDescriptor afd = Assets.OpenFd(ringtone.File + ".aac");
                if (_player == null)
                {
                    _player = new MediaPlayer();
                }
                else
                {
                    _player.Reset();
                }

                _player.Looping = false;
                _player.SetDataSource(afd.FileDescriptor, afd.StartOffset, afd.Length);
                // The descriptor is closed once the player has been given its offset and length.
                afd.Close();
                _player.Prepare();
                _player.Start();
            }
            catch (Java.Lang.Exception ex)
            {
                LogUtils.LogError(TAG, "Error play:" + ex, ex);
            }
        }

        protected override void OnDestroy()
        {
            // Stops playback if running, then releases the native player and clears the field so
            // no released player is reused.
            base.OnDestroy();

            if (_player != null)
            {
                if (_player.IsPlaying)
                {
                    _player.Stop();
                }

                _player.Release();
                _player = null;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            
            // Runs on every resume, so the adapter is rebuilt each time the activity returns to
            // the foreground.
            PopulateAdapter();
        }

        private void PopulateAdapter()
        {

            // The continuation sets the adapter from ListRingtons on the UI thread once the task
            // finishes.
            _viewModel.GetRingtonesAsync().ContinueWith(t => RunOnUiThread(() =>
            {
                ListView.Adapter = new RingtonsArrayAdapter(this, _viewModel.ListRingtons);

                ListView.RefreshDrawableState();

            }));
        }

        private class RingtonsArrayAdapter : ArrayAdapter<Ringtone>
        {

            readonly RingtonesActivity _activity;

            /// <summary>
            /// Resource id 0 is passed because GetView inflates RingtonesListItem itself.
            /// </summary>
            public RingtonsArrayAdapter(RingtonesActivity activity, IList<Ringtone> items)
                    : base(activity, 0, items)
            {
                _activity = activity;
            }


            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = convertView ?? _activity.LayoutInflater.Inflate
                (Resource.Layout.RingtonesListItem, parent, false);

                Ringtone ringtone = GetItem(position);

                var tvName = view.FindViewById<TextView>(Resource.Id.tv_titulo);
                tvName.Typeface = _font;
                tvName.Text = ringtone.Name.ToUpper();

                var llBg = view.FindViewById<LinearLayout>(Resource.Id.linearLayout);
               
                Random random = new Random();
                
                // Next's upper bound is exclusive, so the result is from position%5 up to 4; for
                // position 7 that is 2 to 4, and 0 becomes 1, so only sw1 to sw4 can be picked.
                int number = random.Next(position%5, 5);
                if (number == 0) number = 1;

                string nameImage = "sw" + number;
                // Looks up the drawable id by name at run time, since the name is built from the
                // random number.
                int imageResource = _activity.Resources.GetIdentifier(nameImage, "drawable", _activity.PackageName);
                LogUtils.LogInfo(TAG, "name:" + nameImage);
                LogUtils.LogInfo(TAG, "imageResource:" + imageResource);

                llBg.SetBackgroundResource( imageResource );

                // A recycled row keeps the handlers added when it was inflated; they read the
                // position the row shows now from its tag.
                view.Tag = position;

                var btnPlay = view.FindViewById<Button>(Resource.Id.btn_play);
                if (convertView == null)
                {
                    btnPlay.Click += (sender, args) =>
                    {
                        LogUtils.LogInfo(TAG, "btnPlay:" + (int)view.Tag);
                        _activity.Play((int)view.Tag);
                    };
                }

                var btnBajarRingtone = view.FindViewById<Button>(Resource.Id.btn_bajar);
                if (convertView == null)
                {
                    btnBajarRingtone.Click += (sender, args) =>
                    {
                        LogUtils.LogInfo(TAG, "btnBajar:" + (int)view.Tag);
                        _activity.BajarRingtone((int)view.Tag);
                    };
                }
                return view;
            }
          
        }
    }
}
