// Stand-in for the interface hardware on its USB link, which these machines lack.
// It keeps the input bits and analog values a caller sets, as switches and sensors would,
// and the output word it is sent; it returns only what it was given. Once unplugged,
// every read and write throws IOException.
using System;
using System.IO;

namespace FishFace40
{
  public class InterfaceDevice
  {
    private string FName;
    private string FType;
    private string FSerialNr;
    private string FFirmware;
    private int FInputs;
    private int FOutputs;
    private int[] FAnalog = new int[4];
    private bool FUnplugged;

    public InterfaceDevice(string name, string type, string serialNr, string firmware)
    {
      FName = name;
      FType = type;
      FSerialNr = serialNr;
      FFirmware = firmware;
    }

    public string Name
    {
      get { Check(); return FName; }
    }

    public string Type
    {
      get { Check(); return FType; }
    }

    public string SerialNr
    {
      get { Check(); return FSerialNr; }
    }

    public string Firmware
    {
      get { Check(); return FFirmware; }
    }

    /// <summary>
    /// The 32 input bits, set by the caller as the switches on the inputs would.
    /// </summary>
    public int Inputs
    {
      get { return FInputs; }
      set { FInputs = value; }
    }

    /// <summary>
    /// The output word last written.
    /// </summary>
    public int Outputs
    {
      get { return FOutputs; }
    }

    public void SetAnalog(Inp channel, int value)
    {
      FAnalog[(int)channel] = value;
    }

    public void Unplug()
    {
      FUnplugged = true;
    }

    public int ReadInputs()
    {
      Check();
      return FInputs;
    }

    public void WriteOutputs(int outputs)
    {
      Check();
      FOutputs = outputs;
    }

    public int ReadAnalog(Inp channel)
    {
      Check();
      return FAnalog[(int)channel];
    }

    private void Check()
    {
      if (FUnplugged)
        throw new IOException("device unplugged");
    }
  }
}
