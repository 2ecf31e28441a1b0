/*
 * Holds plain data types and codes for a GIF decoder: color entries, screen and image descriptors,
 * graphic-control and comment extension data, error codes, load strategies and a status value.
 */
namespace Gif
{
    public struct Color
    {
        public byte r;
        public byte g;
        public byte b;
    }

    public struct CommentExtensionData
    {
        public string comment;
    }

    public enum ERROR
    {
        /// <summary>
        /// FOUND_TRAILER, 1, reports that the GIF trailer, which ends the data stream, was reached;
        /// it is distinct from OK, 0.
        /// </summary>
        OK = 0,
        FOUND_TRAILER = 1,
        FAILED_OPEN_FILE = 2,
        NO_SUPPORT_VERSION = 3,
        UNKNOWN_CONTENT_ID = 4,
        UNKNOWN_EXTENSION_ID = 5,
        FORMAT_ERROR = 6,
    }

    public struct GraphicControlExtensionData
    {
        public bool transparent_color_flag;
        public bool user_input_flag;
        public int disposal_method;
        public int delay_time;
        public int transparent_color;
    }

    public struct Image
    {
        public ImageDesc desc;
        public byte[] data;
    }

    public enum LOAD_METHOD
    {
        NO_FRAME_AT_FIRST = 0,
        ONE_FRAME_AT_FIRST = 1,
        ALL_FRAME_AT_FIRST = 2,
    }

    /// <summary>
    /// Fields follow the GIF logical screen descriptor's width, height, packed flags, background
    /// index and aspect ratio.
    /// </summary>
    public struct LogicalScreenDesc
    {
        public int image_width;
        public int image_height;
        public bool global_color_table_flag;
        public int bit_per_pixel;
        public bool color_table_sort_flag;
        public int global_color_table_size;
        public int background_color;
        public int pixel_aspect_ratio;
    }

    public enum STATUS
    {
        VOID = 0,
        LOADING = 1,
        LOADED_HEADER = 2,
        LOADED_SCREEN_DESC = 3,
        LOADED_GLOBAL_COLOR_TABLE = 4,
        LOADING_FRAME = 5,
        DONE = 6,
    }
}
