/*
 * Three operation kinds; Default is 0, the value of an uninitialised field.
 */
namespace PELSANIA.RALSAVEL.Classes
{
  public enum EnumOperationKind
  {
    Default = 0,
    Primary = 1,
    Insignificant = 2,
  }
}
