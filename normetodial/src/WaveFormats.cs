/*
 * Defines a two-member wave format enum with explicit values.
 */
namespace normeto.dial
{
    public enum WaveFormats
    {
        /// <summary>
        /// Explicit values keep casts to and from int fixed.
        /// </summary>
        Pcm = 1, Float = 3
    }
}
