// Stands in for the Unity engine: the asset types (Texture, Texture2D, RenderTexture, Material, Mesh
// with BoneWeight and CombineInstance, AudioClip). They hold plain data; nothing is drawn or played.
// A Texture2D keeps its pixels (blank when nothing is known about them) and encodes them for real
// as PNG or JPEG; one made from downloaded PNG/JPEG data takes its size from the data's header.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_width;
		internal int m_height;

		public int width { get { return m_width; } }
		public int height { get { return m_height; } }
	}

	public class Texture2D : Texture
	{
		readonly TextureFormat m_format;
		Color32[] m_pixels;     // row 0 at the bottom; null while blank
		byte[] m_png;           // the PNG data this texture was made from, while its pixels are unchanged

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			m_width = width;
			m_height = height;
			m_format = format;
		}

		/// <summary>
		/// A texture from encoded image data, as the engine makes for a download: PNG and JPEG give
		/// their own size, anything else the engine's 8x8 "unknown image" texture.
		/// </summary>
		internal static Texture2D FromImageData(byte[] data)
		{
			int w, h;
			bool png = ImageSize.Png(data, out w, out h);
			if (!png && !ImageSize.Jpeg(data, out w, out h))
			{
				w = 8;
				h = 8;
			}
			Texture2D t = new Texture2D(w, h, TextureFormat.RGBA32, false);
			if (png) t.m_png = data;
			return t;
		}

		/// <summary>
		/// Copies the rectangle from the active render target to (destX, destY). Nothing renders here,
		/// so the target holds its cleared colour, opaque black.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Color32[] pixels = Pixels();
			int w = (int)source.width, h = (int)source.height;
			for (int y = Math.Max(0, destY); y < Math.Min(m_height, destY + h); y++)
				for (int x = Math.Max(0, destX); x < Math.Min(m_width, destX + w); x++)
					pixels[y * m_width + x] = new Color32(0, 0, 0, 255);
			m_png = null;
		}

		/// <summary>Uploads the pixels to the graphics card; there is none here, the pixels stay as they are.</summary>
		public void Apply()
		{
		}

		Color32[] Pixels()
		{
			if (m_pixels == null) m_pixels = new Color32[m_width * m_height];
			return m_pixels;
		}

		Color32 Pixel(int x, int y)
		{
			return m_pixels == null ? new Color32(0, 0, 0, 0) : m_pixels[y * m_width + x];
		}

		public byte[] EncodeToPNG()
		{
			if (m_png != null) return (byte[])m_png.Clone();
			bool alpha = m_format != TextureFormat.RGB24;
			int channels = alpha ? 4 : 3;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + m_width * channels];
				for (int y = m_height - 1; y >= 0; y--)    // PNG rows run top to bottom
				{
					for (int x = 0; x < m_width; x++)
					{
						Color32 c = Pixel(x, y);
						int i = 1 + x * channels;
						row[i] = c.r;
						row[i + 1] = c.g;
						row[i + 2] = c.b;
						if (alpha) row[i + 3] = c.a;
					}
					z.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, m_width);
			BigEndian(ihdr, 4, m_height);
			ihdr[8] = 8;                       // bits per channel
			ihdr[9] = (byte)(alpha ? 6 : 2);   // RGBA or RGB
			PngChunk(png, "IHDR", ihdr);
			PngChunk(png, "IDAT", raw.ToArray());
			PngChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// <summary>Baseline JPEG, 4:4:4 YCbCr, quantised for quality 1..100.</summary>
		public byte[] EncodeToJPG(int quality)
		{
			Color32[] pixels = new Color32[m_width * m_height];
			for (int y = 0; y < m_height; y++)
				for (int x = 0; x < m_width; x++)
					pixels[(m_height - 1 - y) * m_width + x] = Pixel(x, y);   // JPEG rows run top to bottom
			return JpegEncoder.Encode(pixels, m_width, m_height, quality);
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void PngChunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)~crc);
			s.Write(tail, 0, 4);
		}
	}

	/// <summary>Reads the size from a PNG or JPEG header.</summary>
	static class ImageSize
	{
		internal static bool Png(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 24 || d[0] != 137 || d[1] != 'P' || d[2] != 'N' || d[3] != 'G') return false;
			w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
			h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
			return w > 0 && h > 0;
		}

		internal static bool Jpeg(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int i = 2;
			while (i + 9 < d.Length)
			{
				if (d[i] != 0xFF) return false;
				byte marker = d[i + 1];
				int len = (d[i + 2] << 8) | d[i + 3];
				// SOF0..SOF15 carry the size, except DHT (C4), JPG (C8) and DAC (CC).
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = (d[i + 5] << 8) | d[i + 6];
					w = (d[i + 7] << 8) | d[i + 8];
					return w > 0 && h > 0;
				}
				i += 2 + len;
			}
			return false;
		}
	}

	/// <summary>A texture a camera renders into; nothing renders here.</summary>
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			m_width = width;
			m_height = height;
			this.depth = depth;
		}

		public int depth { get; set; }

		/// <summary>The target ReadPixels reads from; null for the screen.</summary>
		public static RenderTexture active { get; set; }
	}

	public class Material : Object
	{
		internal Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			renderQueue = source.renderQueue;
		}

		public Texture mainTexture { get; set; }

		/// <summary>Draw order; 2000 is the engine's "Geometry" queue.</summary>
		public int renderQueue { get; set; } = 2000;
	}

	public class AudioClip : Object
	{
		internal AudioClip(string name)
		{
			this.name = name;
		}
	}

	public struct BoneWeight
	{
		public int boneIndex0 { get; set; }
		public int boneIndex1 { get; set; }
		public int boneIndex2 { get; set; }
		public int boneIndex3 { get; set; }
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }

		/// <summary>Applied to the mesh's vertices when combining with useMatrices.</summary>
		public Matrix4x4 transform { get; set; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		BoneWeight[] m_boneWeights = new BoneWeight[0];
		Matrix4x4[] m_bindposes = new Matrix4x4[0];

		public int vertexCount { get { return m_vertices.Length; } }

		public int subMeshCount { get; set; } = 1;

		public BoneWeight[] boneWeights
		{
			get { return (BoneWeight[])m_boneWeights.Clone(); }
			set { m_boneWeights = value == null ? new BoneWeight[0] : (BoneWeight[])value.Clone(); }
		}

		public Matrix4x4[] bindposes
		{
			get { return (Matrix4x4[])m_bindposes.Clone(); }
			set { m_bindposes = value == null ? new Matrix4x4[0] : (Matrix4x4[])value.Clone(); }
		}

		public Bounds bounds { get; set; }

		/// <summary>
		/// Replaces this mesh with the instances' meshes one after the other: their vertices (moved by
		/// each instance's transform when useMatrices) and bone weights; one submesh when
		/// mergeSubMeshes, else one per instance.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> verts = new List<Vector3>();
			List<BoneWeight> weights = new List<BoneWeight>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null) continue;
				Matrix4x4 m = ci.transform;
				foreach (Vector3 v in ci.mesh.m_vertices) verts.Add(useMatrices ? m.MultiplyPoint3x4(v) : v);
				weights.AddRange(ci.mesh.m_boneWeights);
			}
			m_vertices = verts.ToArray();
			m_boneWeights = weights.ToArray();
			subMeshCount = mergeSubMeshes ? 1 : combine.Length;
			RecalculateBounds();
		}

		/// <summary>Sets bounds to the box around the vertices.</summary>
		public void RecalculateBounds()
		{
			if (m_vertices.Length == 0)
			{
				bounds = new Bounds(Vector3.zero, Vector3.zero);
				return;
			}
			Vector3 min = m_vertices[0], max = m_vertices[0];
			foreach (Vector3 v in m_vertices)
			{
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}
	}

	/// <summary>A baseline JPEG encoder (one quantisation table and the standard luminance Huffman tables for all components).</summary>
	static class JpegEncoder
	{
		static readonly byte[] s_quant =
		{
			16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55,
			14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
			18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92,
			49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99,
		};
		static readonly byte[] s_dcBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
		static readonly byte[] s_acBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
		// The standard AC table lists these symbols first, then every other one in ascending order.
		static readonly byte[] s_acHead =
		{
			0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07,
			0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08, 0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0,
			0x24, 0x33, 0x62, 0x72, 0x82,
		};

		internal static byte[] Encode(Color32[] pixels, int width, int height, int quality)
		{
			quality = Math.Max(1, Math.Min(100, quality));
			int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
			int[] zigzag = ZigZag();
			byte[] q = new byte[64];   // in zigzag order
			for (int i = 0; i < 64; i++) q[i] = (byte)Math.Max(1, Math.Min(255, (s_quant[zigzag[i]] * scale + 50) / 100));
			byte[] dcVals = new byte[12];
			for (int i = 0; i < 12; i++) dcVals[i] = (byte)i;
			List<byte> ac = new List<byte>(s_acHead);
			for (int run = 0; run < 16; run++)
				for (int size = 1; size <= 10; size++)
				{
					byte s = (byte)(run << 4 | size);
					if (!ac.Contains(s)) ac.Add(s);
				}
			ac.Sort(s_acHead.Length, ac.Count - s_acHead.Length, null);
			byte[] acVals = ac.ToArray();
			int[] dcCode, dcLen, acCode, acLen;
			Codes(s_dcBits, dcVals, out dcCode, out dcLen);
			Codes(s_acBits, acVals, out acCode, out acLen);

			MemoryStream o = new MemoryStream();
			o.Write(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 }, 0, 20);
			o.Write(new byte[] { 0xFF, 0xDB, 0, 67, 0 }, 0, 5);
			o.Write(q, 0, 64);
			o.Write(new byte[] { 0xFF, 0xC0, 0, 17, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 0, 3, 0x11, 0 }, 0, 19);
			o.Write(new byte[] { 0xFF, 0xC4, 0, (byte)(2 + 1 + 16 + 12 + 1 + 16 + acVals.Length), 0x00 }, 0, 5);
			o.Write(s_dcBits, 0, 16);
			o.Write(dcVals, 0, 12);
			o.WriteByte(0x10);
			o.Write(s_acBits, 0, 16);
			o.Write(acVals, 0, acVals.Length);
			o.Write(new byte[] { 0xFF, 0xDA, 0, 12, 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 }, 0, 14);

			double[] cos = new double[64];
			for (int x = 0; x < 8; x++)
				for (int u = 0; u < 8; u++)
					cos[x * 8 + u] = Math.Cos((2 * x + 1) * u * Math.PI / 16) * (u == 0 ? Math.Sqrt(0.125) : 0.5);
			BitWriter bw = new BitWriter(o);
			int[] prevDc = new int[3];
			double[] block = new double[64], tmp = new double[64];
			for (int by = 0; by < height; by += 8)
				for (int bx = 0; bx < width; bx += 8)
					for (int c = 0; c < 3; c++)
					{
						for (int y = 0; y < 8; y++)
							for (int x = 0; x < 8; x++)
							{
								// Edge blocks repeat the last row/column.
								Color32 p = pixels[Math.Min(by + y, height - 1) * width + Math.Min(bx + x, width - 1)];
								double v = c == 0 ? 0.299 * p.r + 0.587 * p.g + 0.114 * p.b
									: c == 1 ? -0.168736 * p.r - 0.331264 * p.g + 0.5 * p.b + 128
									: 0.5 * p.r - 0.418688 * p.g - 0.081312 * p.b + 128;
								block[y * 8 + x] = v - 128;
							}
						for (int y = 0; y < 8; y++)
							for (int u = 0; u < 8; u++)
							{
								double s = 0;
								for (int x = 0; x < 8; x++) s += block[y * 8 + x] * cos[x * 8 + u];
								tmp[y * 8 + u] = s;
							}
						int[] coef = new int[64];
						for (int i = 0; i < 64; i++)
						{
							int v = zigzag[i] >> 3, u = zigzag[i] & 7;
							double s = 0;
							for (int y = 0; y < 8; y++) s += tmp[y * 8 + u] * cos[y * 8 + v];
							coef[i] = (int)Math.Round(s / q[i]);
						}
						int diff = coef[0] - prevDc[c];
						prevDc[c] = coef[0];
						int size = Category(diff);
						bw.Write(dcCode[size], dcLen[size]);
						bw.Write(Bits(diff, size), size);
						int run = 0;
						for (int i = 1; i < 64; i++)
						{
							if (coef[i] == 0)
							{
								run++;
								continue;
							}
							for (; run > 15; run -= 16) bw.Write(acCode[0xF0], acLen[0xF0]);
							size = Category(coef[i]);
							int sym = run << 4 | size;
							bw.Write(acCode[sym], acLen[sym]);
							bw.Write(Bits(coef[i], size), size);
							run = 0;
						}
						if (run > 0) bw.Write(acCode[0], acLen[0]);
					}
			bw.Flush();
			o.WriteByte(0xFF);
			o.WriteByte(0xD9);
			return o.ToArray();
		}

		/// <summary>Index (row * 8 + column) of each zigzag position.</summary>
		static int[] ZigZag()
		{
			int[] z = new int[64];
			int n = 0;
			for (int d = 0; d < 15; d++)
				for (int i = 0; i < 8; i++)
				{
					int row = d % 2 == 0 ? d - i : i, col = d - row;
					if (d % 2 == 0 && (row < 0 || row > 7 || col < 0 || col > 7)) continue;
					if (d % 2 == 1 && (row > 7 || col < 0 || col > 7)) continue;
					z[n++] = row * 8 + col;
				}
			return z;
		}

		static void Codes(byte[] bits, byte[] vals, out int[] code, out int[] len)
		{
			code = new int[256];
			len = new int[256];
			int c = 0, k = 0;
			for (int l = 1; l <= 16; l++)
			{
				for (int i = 0; i < bits[l - 1]; i++, k++, c++)
				{
					code[vals[k]] = c;
					len[vals[k]] = l;
				}
				c <<= 1;
			}
		}

		static int Category(int v)
		{
			v = Math.Abs(v);
			int n = 0;
			for (; v > 0; v >>= 1) n++;
			return n;
		}

		static int Bits(int v, int size)
		{
			return v >= 0 ? v : v + (1 << size) - 1;
		}

		sealed class BitWriter
		{
			readonly Stream m_out;
			int m_acc, m_count;

			internal BitWriter(Stream output)
			{
				m_out = output;
			}

			internal void Write(int bits, int count)
			{
				for (int i = count - 1; i >= 0; i--)
				{
					m_acc = m_acc << 1 | (bits >> i & 1);
					if (++m_count == 8) Emit();
				}
			}

			internal void Flush()
			{
				while (m_count != 0) Write(1, 1);
			}

			void Emit()
			{
				m_out.WriteByte((byte)m_acc);
				if (m_acc == 0xFF) m_out.WriteByte(0);
				m_acc = 0;
				m_count = 0;
			}
		}
	}
}
