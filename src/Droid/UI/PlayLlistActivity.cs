/*
 * Shows a list of a section's video items, filtered by the "FilterTag" extra, and opens the player
 * for the item the user taps. OnCreate sets up the header, list and tap handler, then calls
 * PopulateAdapter only when the network is available. PopulateAdapter shows the progress container
 * while the view model loads, then on the UI thread either fills the list through
 * ContenidoSeccionArrayAdapter or shows an error toast. The adapter reuses row views through a
 * ViewHolder stored as a keyed tag and starts a thumbnail load for each row through ImageLoader.
 * The static _font is set in OnCreate and read by the adapter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using NorleNo.Core.Model;
using NorleNo.Core.ViewModels;
using NorleNo.Droid.Utilities;
using Java.Lang;

namespace NorleNo.Droid.UI
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class PlayLlistActivity : Activity
    {
        private static readonly string TAG = "PlaylistActivity";
		
		/// <summary>
		/// Built in the constructor around Application.CoreService; it holds the filter tag and,
		/// after loading, the ListContenidoSeccion list that both the tap handler and the adapter
		/// index by position.
		/// </summary>
		private readonly PlaylistViewModel _viewModel;

		private ListView _listView;
		private View _progressContainer;

		/// <summary>
		/// Static so the nested adapter can read it; it must be set in OnCreate before any row is
		/// drawn.
		/// </summary>
		private static Typeface _font;

		public PlayLlistActivity()
		{
			_viewModel = new PlaylistViewModel(Application.CoreService);
		}

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            LogUtils.LogInfo(TAG, "OnCreate");

            SetContentView(Resource.Layout.Playlist);

            // Must be set before PopulateAdapter runs so the load is filtered by this tag.
            _viewModel.Tag = Intent.GetStringExtra("FilterTag");

            _font = Typeface.CreateFromAsset(Assets, "fonts/Swiss721BT.ttf");

            var tvHeaderName = (TextView) FindViewById(Resource.Id.tv_titulo);
            tvHeaderName.Typeface = _font;
            // Requires the starting intent to carry a "Name" extra; without it, ToUpper is called
            // on null and OnCreate fails.
            tvHeaderName.Text = Intent.GetStringExtra("Name").ToUpper();
            
            _listView = (ListView)FindViewById(Android.Resource.Id.List);

            _progressContainer = FindViewById(Resource.Id.progressContainer);

            // The tapped position indexes the view model's list directly, which matches the
            // adapter because the adapter is built over that same list.
            _listView.ItemClick += (sender, args) =>
            {
                ContenidoSeccion contenidoSeccion = _viewModel.ListContenidoSeccion[args.Position];

                var playComingIntent = new Intent(this, typeof(PlayerViewActivity));
                // Plays is sent as a string formatted with the invariant culture, so the receiving
                // activity must parse it back with the same culture.
                playComingIntent.PutExtra("Plays", contenidoSeccion.Plays.ToString(CultureInfo.InvariantCulture));
                playComingIntent.PutExtra("Description", contenidoSeccion.Description);
                playComingIntent.PutExtra("Name", contenidoSeccion.Name);
                playComingIntent.PutExtra("SnapshotUrl", contenidoSeccion.SnapshotUrl);
                playComingIntent.PutExtra("Embed", contenidoSeccion.Embed);

                StartActivity(playComingIntent);
            };

		    // Without a network the method returns early, so no adapter is set and the list stays
		    // empty.
		    if (UIUtils.IsNetworkAvailable(this) == false)
            {
                return;
            }
            PopulateAdapter();
        }


        private void PopulateAdapter()
        {
            // The list is hidden and the progress container shown until the load finishes.
            _progressContainer.Visibility = ViewStates.Visible;
            _listView.ChoiceMode = ChoiceMode.Single;
            _listView.Visibility = ViewStates.Invisible;
            
            // ContinueWith runs off the UI thread, so every view change inside is wrapped in
            // RunOnUiThread.
            _viewModel.GetContenidoSeccionAsync().ContinueWith(t => RunOnUiThread(() =>
            {
                // Change progress
                _progressContainer.Visibility = ViewStates.Gone;

                // A faulted task leaves the list hidden and only shows the toast; in every other
                // case the list is shown and filled.
                if (t.IsFaulted == false)
                {
                    // Change listview contents
                    _listView.Visibility = ViewStates.Visible;
                    _listView.Adapter = new ContenidoSeccionArrayAdapter(this, _viewModel.ListContenidoSeccion);
                    _listView.RefreshDrawableState();
                }
                else
                {
                    // Show a Toast
                    Toast.MakeText(this, "Problemas al obtener el contenido", ToastLength.Long).Show();
                }
            }));
     
      }


        /// <summary>
        /// Wraps the caller's list without copying it, so Count and the indexer reflect that list
        /// at the moment each is read.
        /// </summary>
        private class ContenidoSeccionArrayAdapter : BaseAdapter<ContenidoSeccion>
        {
            private Activity context;
            private IList<ContenidoSeccion> contenidoSeccions = new List<ContenidoSeccion>();

            public ContenidoSeccionArrayAdapter(Activity context, IList<ContenidoSeccion> items)
            {
                this.context = context;
                this.contenidoSeccions = items;
            }
            
            public override ContenidoSeccion this[int position]
            {
                get { return contenidoSeccions[position]; }
            }
            
            public override int Count
            {
                get { return contenidoSeccions.Count; }
            }
            
            public override long GetItemId(int position)
            {
                // The position doubles as the row id, since the items carry no id of their own
                // here.
                return position;
            }
            
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = convertView; // re-use an existing view, if one is available
                ViewHolder holder;
                // A fresh row is inflated and its child views looked up once; a recycled row
                // reuses the holder stored on it.
                if (convertView == null)
                {
                    var inflator = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                    view = inflator.Inflate(Resource.Layout.PlaylistItem, parent, false);

                    holder = new ViewHolder
                    {

                        ImgSnapshotUrl = view.FindViewById<ImageView>(Resource.Id.img_snapshot_url),

                        Titulo = view.FindViewById<TextView>(Resource.Id.tv_titulo),

                        Visitas = view.FindViewById<TextView>(Resource.Id.tv_visitas),

                        Duracion = view.FindViewById<TextView>(Resource.Id.tv_duracion)


                    };
                    // The layout's resource id serves as the tag key; keyed tags need a resource
                    // id, and ViewHolder extends Java.Lang.Object so it can be stored as one.
                    view.SetTag(Resource.Layout.PlaylistItem, holder);
                }
                else
                {
                    holder = (ViewHolder)view.GetTag(Resource.Layout.PlaylistItem);
                }

                var item = contenidoSeccions[position];
                holder.Titulo.Text = item.Name;
                holder.Titulo.Typeface = _font;

                holder.Visitas.Text = item.Plays.ToString(CultureInfo.InvariantCulture) + " visitas";
                holder.Visitas.Typeface = _font;

                holder.Duracion.Text = item.Duration;
                holder.Duracion.Typeface = _font;

                LogUtils.LogInfo(TAG, "item.SnapshotUrl:" + item.SnapshotUrl);

                // A malformed or null SnapshotUrl throws here, outside the try block below.
                Uri uriCover = new Uri(item.SnapshotUrl);
                ImageWrapper currentImage = new ImageWrapper(holder.ImgSnapshotUrl,
                                                            context);

                holder.ImgSnapshotUrl.Tag = uriCover.ToString();
                holder.Position = position;

                try
                {
                    Drawable drawable = ImageLoader.DefaultRequestImage(uriCover, currentImage);

                    // A null result shows the ic_no_icon placeholder; a non-null drawable is
                    // applied only while the holder still records this position.
                    if (drawable != null)
                    {
                        if (holder.Position == position)
                        {
                            holder.ImgSnapshotUrl.SetImageDrawable(drawable);
                        }
                    }
                    else
                    {
                        holder.ImgSnapshotUrl.SetImageResource(Resource.Drawable.ic_no_icon);
                    }
                }
                catch (System.Exception e)
                {
                    ImageLoader.Purge();
                    LogUtils.LogDebug(TAG, "Purge:" + e);
                }

                return view;
            }

      
           
        }
    }

    /// <summary>
    /// Caches one row's child views and the position it last displayed.
    /// </summary>
    class ViewHolder : Java.Lang.Object
    {
        public ImageView ImgSnapshotUrl { get; set; }
        public TextView Titulo { get; set; }
        public TextView Visitas { get; set; }
        public TextView Duracion { get; set; }

        public int Position { get; set; }
    }
}
