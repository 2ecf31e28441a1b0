/*
 * Audio category codes: music is 0 and sound follows implicitly as 1.
 */
namespace pocket.orange.com
{
    public enum SoundType
    {
        Type_Music = 0,
        Type_Sound
    }
}
