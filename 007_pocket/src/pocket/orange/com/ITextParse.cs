/*
 * Parser contract turning a text string into a ParseBaseBean.
 */
namespace pocket.orange.com
{
    public interface ITextParse
    {
        ParseBaseBean Para(string text);
    }
}
