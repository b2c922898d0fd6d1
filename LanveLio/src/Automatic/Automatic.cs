/*
 * Declares two enumerations, a set of translation sources and a grid side, each ending in a None
 * member.
 */
using LanveLio.Automatic.Grid;

namespace LanveLio.Automatic
{
   internal enum TranslationSource
   {
      Word,
      WordCopy,
      Excel,
      EditBox,
      Text,
      None
   }

   public enum AutomaticFormGrid
   {
      Left,
      Right,
      None
   }
}
