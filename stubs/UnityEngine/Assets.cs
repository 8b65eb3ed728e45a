// Stands in for the Unity engine: the asset types (textures, sprites, materials, clips). Nothing is drawn or played;
// a texture keeps the size of the image it was loaded from.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}



	public enum TextureFormat { RGBA32 = 4 }

	public class Texture2D : Texture
	{
		public Texture2D () { }

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height) { }

		public byte[] bytes { get; private set; }

		// Reads the size from a PNG or JPEG image; false where the bytes are neither.
		public bool LoadImage (byte[] data)
		{
			if (data == null || data.Length < 24)
				return false;
			if (data [0] == 0x89 && data [1] == 'P' && data [2] == 'N' && data [3] == 'G') {
				width = BigEndian (data, 16, 4);
				height = BigEndian (data, 20, 4);
				bytes = data;
				return true;
			}
			if (data [0] == 0xFF && data [1] == 0xD8) {
				for (int i = 2; i + 9 < data.Length;) {
					if (data [i] != 0xFF)
						return false;
					int marker = data [i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
						height = BigEndian (data, i + 5, 2);
						width = BigEndian (data, i + 7, 2);
						bytes = data;
						return true;
					}
					i += 2 + BigEndian (data, i + 2, 2);
				}
			}
			return false;
		}

		static int BigEndian (byte[] data, int offset, int count)
		{
			int v = 0;
			for (int i = 0; i < count; i++)
				v = v << 8 | data [offset + i];
			return v;
		}

		public byte[] EncodeToPNG () { return bytes; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture?.name }; }
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create (texture, rect, pivot); }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class AudioClip : Object { }
}
