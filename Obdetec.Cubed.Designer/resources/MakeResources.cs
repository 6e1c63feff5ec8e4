// Build step of the designer: writes the .resources files its forms read, with blank placeholder
// images, from the list in Resources.txt. Each object is written in the serialised form the framework
// reads back (Bitmap: "Data" holding an image file; Icon: "IconData" holding an icon file;
// ImageListStreamer: "Data" holding "MSFt" and the run-length coded image list), so no image has to be committed and no ImageListStreamer has to be
// serialised (Mono cannot).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

static class MakeResources
{
    const string DrawingAssembly = "System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
    const string FormsAssembly = "System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
    const int ImageSize = 16;
    const int ImageListColumns = 4;

    /// <summary>Usage: MakeResources LIST OUTPUTDIR. Each line of LIST: SET KIND NAME [ARGUMENT...].</summary>
    static int Main(string[] args)
    {
        Dictionary<string, ResourceWriter> writers = new Dictionary<string, ResourceWriter>();
        Directory.CreateDirectory(args[1]);
        foreach (string line in File.ReadAllLines(args[0]))
        {
            if (line.Trim() == string.Empty || line.StartsWith("#")) continue;
            string[] parts = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (!writers.ContainsKey(parts[0]))
                writers[parts[0]] = new ResourceWriter(Path.Combine(args[1], parts[0] + ".resources"));
            ResourceWriter writer = writers[parts[0]];
            switch (parts[1])
            {
                case "bitmap":
                    writer.AddResourceData(parts[2], "System.Drawing.Bitmap, " + DrawingAssembly,
                        Serialise("System.Drawing.Bitmap", DrawingAssembly, "Data", Png()));
                    break;
                case "imagelist":
                    writer.AddResourceData(parts[2], "System.Windows.Forms.ImageListStreamer, " + FormsAssembly,
                        Serialise("System.Windows.Forms.ImageListStreamer", FormsAssembly, "Data", ImageList(int.Parse(parts[3]))));
                    break;
                case "icon":
                    writer.AddResourceData(parts[2], "System.Drawing.Icon, " + DrawingAssembly,
                        Serialise("System.Drawing.Icon", DrawingAssembly, "IconData", Icon()));
                    break;
                case "string":
                    writer.AddResource(parts[2], parts[3]);
                    break;
                default:
                    Console.Error.WriteLine("Unknown kind: " + line);
                    return 1;
            }
        }
        foreach (ResourceWriter writer in writers.Values) writer.Close();
        return 0;
    }

    /// <summary>A blank image as a PNG file: transparent inside a grey outline, so a button showing only its
    /// image can still be seen.</summary>
    static byte[] Png()
    {
        MemoryStream stream = new MemoryStream();
        using (Bitmap blank = new Bitmap(ImageSize, ImageSize))
        {
            using (Graphics g = Graphics.FromImage(blank)) g.DrawRectangle(Pens.Gray, 1, 1, ImageSize - 3, ImageSize - 3);
            blank.Save(stream, ImageFormat.Png);
        }
        return stream.ToArray();
    }

    /// <summary>A bitmap file of the given size and colour depth, every byte of its pixels set to fill.</summary>
    static byte[] BitmapFile(int width, int height, short bits, byte fill)
    {
        int palette = bits == 1 ? 8 : 0;
        int datasize = (width * bits + 31) / 32 * 4 * height;
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        w.Write((byte)'B'); w.Write((byte)'M'); w.Write(54 + palette + datasize); w.Write(0); w.Write(54 + palette);
        w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write(bits); w.Write(0); w.Write(0);
        w.Write(0); w.Write(0); w.Write(0); w.Write(0);
        if (palette > 0) { w.Write(0); w.Write(0xFFFFFF); }
        for (int i = 0; i < datasize; i++) w.Write(fill);
        return stream.ToArray();
    }

    /// <summary>"MSFt" and the run-length coded image list: its header, one bitmap holding the images in rows
    /// of four, and their mask (all set: every pixel transparent).</summary>
    static byte[] ImageList(int count)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        w.Write((ushort)0x4C49); w.Write((ushort)0x101);
        w.Write((ushort)count); w.Write((ushort)count); w.Write((ushort)ImageListColumns);
        w.Write((ushort)ImageSize); w.Write((ushort)ImageSize);
        w.Write(-1); w.Write((ushort)0x21);
        for (int i = 0; i < 4; i++) w.Write((short)-1);
        int height = (count + ImageListColumns - 1) / ImageListColumns * ImageSize;
        w.Write(BitmapFile(ImageListColumns * ImageSize, height, 32, 0));
        w.Write(BitmapFile(ImageListColumns * ImageSize, height, 1, 0xFF));

        MemoryStream coded = new MemoryStream();
        coded.Write(new byte[] { (byte)'M', (byte)'S', (byte)'F', (byte)'t' }, 0, 4);
        byte[] plain = stream.ToArray();
        for (int i = 0; i < plain.Length; )
        {
            int run = 1;
            while (run < 255 && i + run < plain.Length && plain[i + run] == plain[i]) run++;
            coded.WriteByte((byte)run);
            coded.WriteByte(plain[i]);
            i += run;
        }
        return coded.ToArray();
    }

    /// <summary>A blank 16x16 icon file: its directory, one entry, and the image (bitmap header, colours, and
    /// the mask, all set: every pixel transparent).</summary>
    static byte[] Icon()
    {
        int imagesize = 40 + ImageSize * ImageSize * 4 + ImageSize * 4;
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        w.Write((short)0); w.Write((short)1); w.Write((short)1);
        w.Write((byte)ImageSize); w.Write((byte)ImageSize); w.Write((byte)0); w.Write((byte)0);
        w.Write((short)1); w.Write((short)32); w.Write(imagesize); w.Write(6 + 16);
        w.Write(40); w.Write(ImageSize); w.Write(ImageSize * 2); w.Write((short)1); w.Write((short)32); w.Write(0); w.Write(0);
        w.Write(0); w.Write(0); w.Write(0); w.Write(0);
        w.Write(new byte[ImageSize * ImageSize * 4]);
        for (int i = 0; i < ImageSize * 4; i++) w.Write((byte)0xFF);
        return stream.ToArray();
    }

    static byte[] Serialise(string type, string assembly, string valuename, byte[] data)
    {
        MemoryStream stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, new Serialised(type, assembly, valuename, data));
        return stream.ToArray();
    }

    /// <summary>Serialises as the named framework type with its single byte array value.</summary>
    [Serializable]
    class Serialised : ISerializable
    {
        readonly string type, assembly, valuename;
        readonly byte[] data;

        public Serialised(string type, string assembly, string valuename, byte[] data)
        {
            this.type = type;
            this.assembly = assembly;
            this.valuename = valuename;
            this.data = data;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.FullTypeName = type;
            info.AssemblyName = assembly;
            info.AddValue(valuename, data);
        }
    }
}
