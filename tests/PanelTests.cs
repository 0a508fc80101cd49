/*
 * Tests wire an InterfaceDevice, a FishFace and a FishExtPanel together, change the device's
 * inputs, outputs or analog values, let the panel poll, and then read back the labels it shows,
 * found by name. Mouse actions are played by calling Control's protected On* methods through
 * reflection. An extension number n selects input bits 8n to 8n+7, motors 4n+1 to 4n+4 and analog
 * channel n.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FishFace40.Tests
{
  /// <summary>
  /// The panel, FishFace and the stand-in device joined as the example joins them.
  /// </summary>
  public class PanelTests
  {
    private InterfaceDevice FDevice = new InterfaceDevice("IF", "USB", "42", "2.0");
    private FishFace FFt = new FishFace();
    private FishExtPanel FPanel = new FishExtPanel();

    /// <summary>
    /// Opens the interface before giving FishFace to the panel, and sets ExtensionNr before Start.
    /// </summary>
    private void Start(int extensionNr)
    {
      FFt.OpenInterface(FDevice);
      FPanel.ExtensionNr = extensionNr;
      FPanel.Start(FFt);
    }

    private Label Lbl(string name)
    {
      // Searches nested controls too; a missing name fails at [0].
      return (Label)FPanel.Controls.Find(name, true)[0];
    }

    // Raises a label's mouse event as a press, release or click on it would.
    private void Mouse(string name, string handler, MouseButtons button)
    {
      // One click at (5, 5) with no wheel delta. OnClick takes plain EventArgs, so it gets
      // EventArgs.Empty instead.
      MouseEventArgs e = new MouseEventArgs(button, 1, 5, 5, 0);
      typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
        .Invoke(Lbl(name), new object[] { handler == "OnClick" ? EventArgs.Empty : e });
    }

    // Lets the panel's own timer (100 ms) tick a few times.
    private static void Tick()
    {
      // 350 ms covers about three 100 ms ticks; DoEvents pumps the messages a Windows Forms timer
      // needs to fire on this thread.
      DateTime end = DateTime.Now.AddMilliseconds(350);
      while (DateTime.Now < end)
      {
        Application.DoEvents();
        Thread.Sleep(10);
      }
    }

    [Fact]
    public void ShowsInterfaceData()
    {
      Start(0);
      // The expected text has the form Name (Type/SerialNr) vFirmware.
      Assert.Equal("IF (USB/42) v2.0", Lbl("lblIFDaten").Text);
      FPanel.ShowAll = true;
      // The expected height is 265 with ShowAll on and 210 with it off.
      Assert.Equal(265, FPanel.Height);
      FPanel.ShowAll = false;
      Assert.Equal(210, FPanel.Height);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void ShowsInputsOutputsAndCountersOfItsBlock(int extensionNr)
    {
      // Extension 1 starts at input bit 8, extension 3 at bit 24.
      int bitOffset = extensionNr * 8;
      Start(extensionNr);
      // Master input 2 lies outside the block.
      FDevice.Inputs = (1 << bitOffset) | (1 << (bitOffset + 7)) | 2;
      // For extension 1, motor 5 right sets bit 9, which is block output 2 (lblDreh2), and motor 8
      // right sets bit 15, which is block output 8 (lblDreh8).
      FFt.SetMotor(4 * extensionNr + 1, 2);
      FFt.SetMotor(4 * extensionNr + 4, 2);
      Tick();
      Assert.Equal(Color.Green, Lbl("lblEingabe1").BackColor);
      Assert.Equal(Color.LightGray, Lbl("lblEingabe2").BackColor);
      Assert.Equal(Color.Green, Lbl("lblEingabe8").BackColor);
      Assert.Equal(Color.LightGray, Lbl("lblDreh1").BackColor);
      Assert.Equal(Color.Green, Lbl("lblDreh2").BackColor);
      Assert.Equal(Color.Green, Lbl("lblDreh8").BackColor);
      // Input 1 falls and rises again, so its counter reaches 2, while input 8 rose only once.
      FDevice.Inputs = 0;
      Tick();
      FDevice.Inputs = 1 << bitOffset;
      Tick();
      Assert.Equal("2", Lbl("lblCounter1").Text);
      Assert.Equal("0", Lbl("lblCounter2").Text);
      Assert.Equal("1", Lbl("lblCounter8").Text);
    }

    [Theory]
    [InlineData(0, Inp.AX, 123)]
    [InlineData(2, Inp.AXS2, 77)]
    public void ShowsAnalogValueOfItsBlock(int extensionNr, Inp channel, int value)
    {
      // The value is set before Start; extension 2 shows channel AXS2 on the same lblAnalogAX
      // label.
      FDevice.SetAnalog(channel, value);
      Start(extensionNr);
      Tick();
      Assert.Equal(value.ToString(), Lbl("lblAnalogAX").Text);
    }

    [Fact]
    public void ReadyLightTurnsRedWhenDeviceIsUnplugged()
    {
      Start(0);
      Tick();
      Assert.Equal(Color.Green, Lbl("lblReady").BackColor);
      FDevice.Unplug();
      Tick();
      Assert.Equal(Color.Red, Lbl("lblReady").BackColor);
    }

    [Fact]
    public void StopEndsPolling()
    {
      Start(0);
      Tick();
      // After Stop, the panel shows neither the new input nor a counted edge.
      FPanel.Stop();
      FDevice.Inputs = 1;
      Tick();
      Assert.Equal(Color.LightGray, Lbl("lblEingabe1").BackColor);
      Assert.Equal("0", Lbl("lblCounter1").Text);
    }

    [Fact]
    public void MouseDrivesMotors()
    {
      FPanel.AllowInteract = true;
      Start(0);
      Mouse("lblDreh1", "OnMouseDown", MouseButtons.Left);
      // A left press on lblDreh1 runs motor 1 left (bit 0), and the release stops it.
      Assert.Equal(0x1, FDevice.Outputs);
      Mouse("lblDreh1", "OnMouseUp", MouseButtons.Left);
      Assert.Equal(0, FDevice.Outputs);
      // A right press latches motor 3 (right: bit 5) until its motor label is clicked.
      Mouse("lblDreh6", "OnMouseDown", MouseButtons.Right);
      Mouse("lblDreh6", "OnMouseUp", MouseButtons.Right);
      Assert.Equal(0x20, FDevice.Outputs);
      Mouse("lblMotor3", "OnClick", MouseButtons.Left);
      Assert.Equal(0, FDevice.Outputs);
      // A left press and release on lblDreh6 leaves nothing running, unlike the right press.
      Mouse("lblDreh6", "OnMouseDown", MouseButtons.Left);
      Mouse("lblDreh6", "OnMouseUp", MouseButtons.Left);
      Assert.Equal(0, FDevice.Outputs);
    }

    [Fact]
    public void MouseOnExtensionDrivesItsOwnMotors()
    {
      FPanel.AllowInteract = true;
      Start(1);
      Mouse("lblDreh1", "OnMouseDown", MouseButtons.Left);
      // For extension 1, lblDreh1 drives motor 5 left, shift 8, giving 0x100.
      Assert.Equal(0x100, FDevice.Outputs);
      Tick();
      Assert.Equal(Color.Green, Lbl("lblDreh1").BackColor);
    }

    [Fact]
    public void MouseDoesNothingWithoutAllowInteract()
    {
      Start(0);
      // Without AllowInteract, the press and the click leave the 0x1 set here unchanged.
      FFt.SetMotor(1, 1);
      Mouse("lblDreh3", "OnMouseDown", MouseButtons.Left);
      Mouse("lblMotor1", "OnClick", MouseButtons.Left);
      Assert.Equal(0x1, FDevice.Outputs);
    }
  }
}
