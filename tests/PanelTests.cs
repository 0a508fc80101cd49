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

    private void Start(int extensionNr)
    {
      FFt.OpenInterface(FDevice);
      FPanel.ExtensionNr = extensionNr;
      FPanel.Start(FFt);
    }

    private Label Lbl(string name)
    {
      return (Label)FPanel.Controls.Find(name, true)[0];
    }

    // Lets the panel's own timer (100 ms) tick a few times.
    private static void Tick()
    {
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
      Assert.Equal("IF (USB/42) v2.0", Lbl("lblIFDaten").Text);
      FPanel.ShowAll = true;
      Assert.Equal(265, FPanel.Height);
      FPanel.ShowAll = false;
      Assert.Equal(210, FPanel.Height);
    }

    [Theory]
    [InlineData(1)]
    public void ShowsInputsOutputsAndCountersOfItsBlock(int extensionNr)
    {
      int fadd = extensionNr * 8;
      Start(extensionNr);
      // Master input 2 lies outside the block.
      FDevice.Inputs = (1 << fadd) | (1 << (fadd + 7)) | 2;
      FFt.SetMotor(4 * extensionNr + 1, 2);
      Tick();
      Assert.Equal(Color.Green, Lbl("lblEingabe1").BackColor);
      Assert.Equal(Color.LightGray, Lbl("lblEingabe2").BackColor);
      Assert.Equal(Color.Green, Lbl("lblEingabe8").BackColor);
      Assert.Equal(Color.LightGray, Lbl("lblDreh1").BackColor);
      Assert.Equal(Color.Green, Lbl("lblDreh2").BackColor);
      FDevice.Inputs = 0;
      Tick();
      FDevice.Inputs = 1 << fadd;
      Tick();
      Assert.Equal("2", Lbl("lblCounter1").Text);
      Assert.Equal("0", Lbl("lblCounter2").Text);
      Assert.Equal("1", Lbl("lblCounter8").Text);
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
      FPanel.Stop();
      FDevice.Inputs = 1;
      Tick();
      Assert.Equal(Color.LightGray, Lbl("lblEingabe1").BackColor);
      Assert.Equal("0", Lbl("lblCounter1").Text);
    }
  }
}
