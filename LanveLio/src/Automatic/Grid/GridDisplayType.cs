/*
 * Declares the grid display modes: word wrap, separate sentences, or none.
 */
namespace LanveLio.Automatic.Grid
{
   public enum GridDisplayType
   {
      WordWrap,
      SeparateSentences,
      none
   }
}
