// Stand-in for the game engine (UnityEngine): camera, sound (no device: a source keeps what it
// played), textures, sprites, trails and WWW (an HTTP GET through HttpClient).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		/// <summary>Perspective projection through this camera's transform; z is the depth in front of it.</summary>
		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (point - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
		}
	}

	public class AudioClip : Object {
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public AudioClip clip;
		[NonSerialized] bool playing;
		/// <summary>Every clip started, in order.</summary>
		[NonSerialized] public List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = clip != null; played.Add(clip); }
		public void PlayOneShot(AudioClip c) { played.Add(c); }
	}

	public class Texture2D : Object {
		[NonSerialized] Color[] pixels;
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		public void SetPixel(int x, int y, Color color) {
			if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
		}
		public Color GetPixel(int x, int y) {
			x = Math.Clamp(x, 0, width - 1);
			y = Math.Clamp(y, 0, height - 1);
			return pixels[y * width + x];
		}
		public void Apply() {}
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, name = "" };
		}
	}

	public class TrailRenderer : Component {
		public bool enabled = true;
		public float startWidth = 1f;
		public float endWidth = 1f;
	}

	public class WWW {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		/// <summary>The request is made at once; a coroutine that yields this resumes on the next frame.</summary>
		public WWW(string url) {
			try {
				HttpResponseMessage r = client.GetAsync(url).GetAwaiter().GetResult();
				text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			} catch (Exception e) {
				text = "";
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
