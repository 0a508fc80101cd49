namespace FishFace40
{
  /// <summary>
  /// Name, type, serial number and firmware of the opened interface
  /// </summary>
  public class DeviceData
  {
    public string Name;
    public string Type;
    public string SerialNr;
    public string Firmware;
  }
}
