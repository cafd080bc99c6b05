#pragma warning disable 1591

namespace NorleNo.Droid {
	
	
	/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
		
		public static void UpdateIdValues() {
		}
		
		/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
		public partial class Attribute {
			static Attribute() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Attribute() {
			}
		}
		
		/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
		public partial class Color {
			
			public const int black = 2130968577;
			
			public const int blue = 2130968583;
			
			public const int foreground10 = 2130968582;
			
			public const int grey = 2130968579;
			
			public const int greyheadertext = 2130968585;
			
			public const int lightgrey = 2130968578;
			
			public const int listseparator = 2130968581;
			
			public const int pressed_apptheme = 2130968586;
			
			public const int ringtone_title = 2130968587;
			
			public const int text_blue = 2130968584;
			
			public const int transparent = 2130968576;
			
			public const int white = 2130968580;

            static Color()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Color()
            {
			}
		}
		
		/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
		public partial class Drawable {
			
			public const int archivo_expiatorio = 2130837504;
			
			public const int bajar_ringtone = 2130837505;
			
			public const int bajar_ringtone_press = 2130837506;
			
			public const int bendita_tvio = 2130837507;
			
			public const int bloopers = 2130837508;
			
			public const int bot_facebook = 2130837509;
			
			public const int bot_twitter = 2130837510;
			
			public const int btn_bajar_ringtone = 2130837511;
			
			public const int btn_play = 2130837512;
			
			public const int btn_speaker = 2130837513;
			
			public const int descontrol_remoto = 2130837514;
			
			public const int efemerides = 2130837515;
			
			public const int fondo = 2130837516;
			
			public const int fondo_redes_sociales = 2130837517;
			
			public const int fondo_subtitulo = 2130837518;
			
			public const int foto = 2130837519;
			
			public const int ic_luncher = 2130837520;
			
			public const int ic_no_icon = 2130837521;
			
			public const int lo_mejor_y_lo_peor = 2130837522;
			
			public const int play = 2130837523;
			
			public const int play_press = 2130837524;
			
			public const int player_cabezal = 2130837525;
			
			public const int ringtones = 2130837526;
			
			public const int separados_nacer = 2130837527;
			
			public const int speaker = 2130837528;
			
			public const int speaker_press = 2130837529;
			
			public const int splash = 2130837530;
			
			public const int superproducciones = 2130837531;
			
			public const int sw1 = 2130837532;
			
			public const int sw2 = 2130837533;
			
			public const int sw3 = 2130837534;
			
			public const int sw4 = 2130837535;
			
			public const int sw5 = 2130837536;

			public const int video_playlist_fondo = 2130837537;

            static Drawable()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Drawable()
            {
			}
		}
		
		/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
		public partial class Id {
			
			public const int btn_bajar = 2131165199;
			
			public const int btn_play = 2131165197;
			
			public const int fl_video = 2131165191;
			
			public const int ib_facebook = 2131165194;
			
			public const int ib_twitter = 2131165195;
			
			public const int img_button = 2131165186;
			
			public const int img_snapshot_url = 2131165188;
			
			public const int linearLayout = 2131165198;
			
			public const int ll_row = 2131165185;
			
			public const int progressBar1 = 2131165193;
			
			public const int progressContainer = 2131165184;
			
			public const int tv_descripcion = 2131165196;
			
			public const int tv_duracion = 2131165190;
			
			public const int tv_titulo = 2131165187;
			
			public const int tv_visitas = 2131165189;
			
			public const int wv_video = 2131165192;

            static Id()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Id()
            {
			}
		}
		
		/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
		public partial class Layout {
			
			public const int header = 2130903040;
			
			public const int Home = 2130903041;
			
			public const int HomeListItem = 2130903042;
			
			public const int Playlist = 2130903043;
			
			public const int PlaylistItem = 2130903044;
			
			public const int PlayView = 2130903045;
			
			public const int RingtonesListItem = 2130903046;

            static Layout()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
			}
		}
		
		/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
		public partial class String {
			
			public const int app_id = 2131034114;
			
			public const int app_name = 2131034112;
			
			public const int error_conexion_internet = 2131034113;

            static String()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private String()
            {
			}
		}
		
		/// <summary>Auto-generated resource class containing references to compiled resources in the application</summary>
		public partial class Style {
			
			public const int AppBaseTheme = 2131099649;
			
			public const int AppTheme = 2131099650;
			
			public const int SplashTheme = 2131099648;

            static Style()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Style()
            {
			}
		}
	}
}
#pragma warning restore 1591
