// Stand-in for Unity's textures (not their code): a Texture2D holds real RGBA pixels, packs textures
// into an atlas and encodes a real PNG. Nothing is drawn, so the screen it reads is black.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		int w;
		int h;
		byte[] pixels = new byte[0];

		public Texture2D(int width, int height)
		{
			w = width;
			h = height;
			pixels = new byte[width * height * 4];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
		{
		}

		// pixels are uploaded to nothing here: they are already where EncodeToPNG reads them
		public void Apply()
		{
		}

		// Copies the screen's rectangle to (destX, destY); the screen is black (nothing is drawn).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int tx = destX + x, ty = destY + y;
					if (tx < 0 || ty < 0 || tx >= w || ty >= h)
						continue;
					int i = (ty * w + tx) * 4;
					pixels[i] = 0;
					pixels[i + 1] = 0;
					pixels[i + 2] = 0;
					pixels[i + 3] = 255;
				}
		}

		// Rows of textures, left to right, each followed by padding; the atlas grows to fit, up to
		// 2048 wide. Returns each texture's place in UV units (0..1).
		public Rect[] PackTextures(Texture2D[] textures, int padding)
		{
			const int maxSize = 2048;
			int[] px = new int[textures.Length], py = new int[textures.Length];
			int x = 0, y = 0, rowHeight = 0, width = 1, height = 1;
			for (int i = 0; i < textures.Length; i++)
			{
				Texture2D t = textures[i];
				if (x > 0 && x + t.w > maxSize)
				{
					x = 0;
					y += rowHeight + padding;
					rowHeight = 0;
				}
				px[i] = x;
				py[i] = y;
				x += t.w + padding;
				rowHeight = Math.Max(rowHeight, t.h);
				width = Math.Max(width, px[i] + t.w);
				height = Math.Max(height, py[i] + t.h);
			}
			w = width;
			h = height;
			pixels = new byte[w * h * 4];
			Rect[] rects = new Rect[textures.Length];
			for (int i = 0; i < textures.Length; i++)
			{
				Texture2D t = textures[i];
				for (int row = 0; row < t.h; row++)
					Buffer.BlockCopy(t.pixels, row * t.w * 4, pixels, ((py[i] + row) * w + px[i]) * 4, t.w * 4);
				rects[i] = new Rect((float)px[i] / w, (float)py[i] / h, (float)t.w / w, (float)t.h / h);
			}
			return rects;
		}

		// A PNG (8-bit RGBA) of the pixels; row 0 of the texture is the bottom, as in Unity.
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				for (int y = h - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(pixels, y * w * 4, w * 4);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteBigEndian(header, 0, (uint)w);
			WriteBigEndian(header, 4, (uint)h);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteChunk(Stream s, string type, byte[] data)
		{
			byte[] length = new byte[4];
			WriteBigEndian(length, 0, (uint)data.Length);
			s.Write(length, 0, 4);
			byte[] typeAndData = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, typeAndData, 0);
			Buffer.BlockCopy(data, 0, typeAndData, 4, data.Length);
			s.Write(typeAndData, 0, typeAndData.Length);
			byte[] crc = new byte[4];
			WriteBigEndian(crc, 0, Crc32(typeAndData));
			s.Write(crc, 0, 4);
		}

		static void WriteBigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte d in data)
			{
				crc ^= d;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return ~crc;
		}
	}
}
