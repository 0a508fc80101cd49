using System;
using System.IO;
using System.Threading;

namespace FishFace40
{
  /// <summary>
  /// Talks to the interface: 32 input bits with their counters, 16 motors on 32 output bits
  /// and the analog inputs of the master and its extensions.
  /// </summary>
  public class FishFace
  {
    private InterfaceDevice FDevice;
    private DeviceData FActDevice;
    private int FOutputs;
    private int FLastInputs;
    private int[] FCounter = new int[32];

    public void OpenInterface(InterfaceDevice device)
    {
      FDevice = device;
      try
      {
        FActDevice = new DeviceData();
        FActDevice.Name = device.Name;
        FActDevice.Type = device.Type;
        FActDevice.SerialNr = device.SerialNr;
        FActDevice.Firmware = device.Firmware;
      }
      catch (IOException ex)
      {
        throw Failed("OpenInterface", ex);
      }
    }

    public DeviceData ActDevice
    {
      get { return FActDevice; }
    }

    /// <summary>
    /// The output word as last sent to the interface.
    /// </summary>
    public int Outputs
    {
      get { return FOutputs; }
    }

    /// <summary>
    /// Reads the 32 input bits. Each input that went from 0 to 1 since the previous read
    /// adds one to its counter.
    /// </summary>
    public int GetInputs()
    {
      int inp;
      try
      {
        inp = FDevice.ReadInputs();
      }
      catch (IOException ex)
      {
        throw Failed("GetInputs", ex);
      }
      int rising = inp & ~FLastInputs;
      for (int i = 0; i < 32; i++)
      {
        if ((rising & (1 << i)) != 0)
          FCounter[i]++;
      }
      FLastInputs = inp;
      return inp;
    }

    /// <summary>
    /// Count of input nr, 1 to 32.
    /// </summary>
    public int GetCounter(int nr)
    {
      return FCounter[nr - 1];
    }

    /// <summary>
    /// Motor nr, 1 to 16: dir 0 stops it, 1 runs it left (bit 2*(nr-1)), 2 right (the bit above).
    /// </summary>
    public void SetMotor(int nr, int dir)
    {
      int shift = 2 * (nr - 1);
      int outp = FOutputs & ~(3 << shift);
      if (dir == 1)
        outp |= 1 << shift;
      else if (dir == 2)
        outp |= 2 << shift;
      try
      {
        FDevice.WriteOutputs(outp);
      }
      catch (IOException ex)
      {
        throw Failed("SetMotor", ex);
      }
      FOutputs = outp;
    }

    public int GetAnalog(Inp channel)
    {
      try
      {
        return FDevice.ReadAnalog(channel);
      }
      catch (IOException ex)
      {
        throw Failed("GetAnalog", ex);
      }
    }

    public void Pause(int ms)
    {
      Thread.Sleep(ms);
    }

    private static FishFaceException Failed(string what, IOException ex)
    {
      return new FishFaceException(what + ": interface not answering (" + ex.Message + ")", ex);
    }
  }
}
