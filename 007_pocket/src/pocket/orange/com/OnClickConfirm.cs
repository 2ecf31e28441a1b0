/*
 * Parameterless callback delegate invoked when a confirm action fires.
 */
namespace pocket.orange.com
{
    public delegate void OnClickConfirm();
}
