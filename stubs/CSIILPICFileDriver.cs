// Stand-in for the scene toolkit's image classes: its reader of .pic files and the pixel map it
// fills.
using System.IO;
using System.Runtime.InteropServices;

public unsafe struct CSIBCPixMap
{
    public int Width;
    public int Height;
    /// <summary>Red, green, blue and alpha bytes of each pixel, row by row, first row on top.</summary>
    public byte* pMap;

    public void GetPixel(int in_X, int in_Y, out byte out_Red, out byte out_Green, out byte out_Blue, out byte out_Alpha)
    {
        byte* l_pPixel = pMap + 4 * (in_Y * Width + in_X);
        out_Red = l_pPixel[0];
        out_Green = l_pPixel[1];
        out_Blue = l_pPixel[2];
        out_Alpha = l_pPixel[3];
    }

    public void Free()
    {
        NativeMemory.Free(pMap);
        pMap = null;
    }
}

public unsafe struct CSIILPICFileDriver
{
    public const int SI_SUCCESS = 0;
    public const int SI_FILE_NOT_FOUND = 1;
    public const int SI_ERR_BAD_FORMAT = 2;

    /// <summary>
    /// Reads the file into the pixel map, whose memory the caller frees with Free. Returns
    /// SI_SUCCESS, or the failure.
    /// </summary>
    public static int Load(string in_FileName, CSIBCPixMap* out_pPixMap)
    {
        if (!File.Exists(in_FileName))
        {
            return SI_FILE_NOT_FOUND;
        }
        byte[] l_File = File.ReadAllBytes(in_FileName);
        if (l_File.Length < 104 || ReadU16(l_File, 0) != 0x5380 || ReadU16(l_File, 2) != 0xF634)
        {
            return SI_ERR_BAD_FORMAT;
        }

        int l_Width = ReadU16(l_File, 92);
        int l_Height = ReadU16(l_File, 94);
        out_pPixMap->Width = l_Width;
        out_pPixMap->Height = l_Height;
        out_pPixMap->pMap = (byte*)NativeMemory.Alloc((nuint)(4 * l_Width * l_Height));
        for (int i = 0; i < l_Width * l_Height; i++)
        {
            out_pPixMap->pMap[4 * i + 3] = 255;
        }

        // Channel packets of 4 bytes: chained, size, type, channel mask.
        int l_Position = 104;
        int l_NbPackets = 0;
        do
        {
            l_NbPackets++;
            l_Position += 4;
        }
        while (l_File[l_Position - 4] != 0);

        for (int l_Row = 0; l_Row < l_Height; l_Row++)
        {
            byte* l_pRow = out_pPixMap->pMap + 4 * l_Row * l_Width;
            for (int l_Packet = 0; l_Packet < l_NbPackets; l_Packet++)
            {
                byte l_Type = l_File[104 + 4 * l_Packet + 2];
                byte l_Mask = l_File[104 + 4 * l_Packet + 3];
                int l_X = 0;
                while (l_X < l_Width)
                {
                    int l_Count = 1;
                    bool l_Repeat = l_Type != 0;
                    if (l_Type == 1)
                    {
                        l_Count = l_File[l_Position++];
                    }
                    else if (l_Type == 2)
                    {
                        int l_Code = l_File[l_Position++];
                        l_Repeat = l_Code >= 128;
                        if (l_Code < 128)
                        {
                            l_Count = l_Code + 1;
                        }
                        else if (l_Code == 128)
                        {
                            l_Count = ReadU16(l_File, l_Position);
                            l_Position += 2;
                        }
                        else
                        {
                            l_Count = l_Code - 127;
                        }
                    }

                    // A repeat reads the channels once for all its pixels; a literal run reads
                    // them for each pixel.
                    for (int i = 0; i < l_Count; i++, l_X++)
                    {
                        int l_Start = l_Position;
                        for (int l_Channel = 0; l_Channel < 4; l_Channel++)
                        {
                            if ((l_Mask & (0x80 >> l_Channel)) != 0)
                            {
                                l_pRow[4 * l_X + l_Channel] = l_File[l_Position++];
                            }
                        }
                        if (l_Repeat && i < l_Count - 1)
                        {
                            l_Position = l_Start;
                        }
                    }
                }
            }
        }
        return SI_SUCCESS;
    }

    static int ReadU16(byte[] in_Bytes, int in_Offset)
    {
        return (in_Bytes[in_Offset] << 8) | in_Bytes[in_Offset + 1];
    }
}
