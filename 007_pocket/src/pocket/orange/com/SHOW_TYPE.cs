/*
 * Dialog display kinds, where Confirm is 0 and therefore the default.
 */
namespace pocket.orange.com
{
    public enum SHOW_TYPE
    {
        Confirm = 0,  //确认框(带遮罩)
        Tip = 1,      //提示框(不带遮罩)
    }
}
