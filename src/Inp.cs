namespace FishFace40
{
  /// <summary>
  /// Analog inputs: AX on the master, AXS1 to AXS3 on extensions 1 to 3
  /// </summary>
  public enum Inp
  {
    AX,
    AXS1,
    AXS2,
    AXS3
  }
}
