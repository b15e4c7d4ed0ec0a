/*
 * Names the three kinds of document element: tags, text and custom information.
 */
namespace Drarovex.Filters.PlugIns.OfficeCore
{
  public enum DocElementType
  {
      TagProperties,
      TextProperties,
      CustomInfo,
  }
}
