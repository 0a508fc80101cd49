/*
 * Each test gets its own FishFace opened on a fresh InterfaceDevice, since xUnit builds a new
 * instance per test. The tests check how SetMotor packs two bits per motor into the output word,
 * that counters advance only on a 0-to-1 change of an input, and that an IOException from the
 * device reaches the caller as a FishFaceException with the IOException as its InnerException.
 */
using System;
using System.IO;
using Xunit;

namespace FishFace40.Tests
{
  public class FishFaceTests
  {
    private InterfaceDevice FDevice = new InterfaceDevice("IF", "USB", "42", "2.0");
    private FishFace FFt = new FishFace();

    public FishFaceTests()
    {
      FFt.OpenInterface(FDevice);
    }

    [Fact]
    public void SetMotorSetsOneBitPerDirectionAndLeavesOtherMotors()
    {
      FFt.SetMotor(1, 1);
      FFt.SetMotor(2, 1);
      // Motor 1 left sets bit 0 (1) and motor 2 left sets bit 2 (4), giving 0x5.
      Assert.Equal(0x5, FFt.Outputs);
      FFt.SetMotor(2, 2);
      // Motor 2's two bits are cleared before right sets bit 3 (8), so 1 | 8 = 0x9.
      Assert.Equal(0x9, FFt.Outputs);
      FFt.SetMotor(2, 0);
      Assert.Equal(0x1, FFt.Outputs);
      FFt.SetMotor(16, 2);
      // Motor 16 shifts by 30, and right sets bit 31, so the int is negative and needs the
      // unchecked cast.
      Assert.Equal(unchecked((int)0x80000001), FFt.Outputs);
      Assert.Equal(FFt.Outputs, FDevice.Outputs);
    }

    [Fact]
    public void CountersCountRisingEdgesOnly()
    {
      FDevice.Inputs = 1 << 31;
      FFt.GetInputs();
      // The second read sees the same bit and does not count it again.
      FFt.GetInputs();
      Assert.Equal(1, FFt.GetCounter(32));
      FDevice.Inputs = 0;
      FFt.GetInputs();
      Assert.Equal(1, FFt.GetCounter(32));
      FDevice.Inputs = 1 << 31;
      FFt.GetInputs();
      Assert.Equal(2, FFt.GetCounter(32));
      Assert.Equal(0, FFt.GetCounter(31));
    }

    [Fact]
    public void UnpluggedDeviceFailsWithFishFaceExceptionCarryingItsCause()
    {
      FFt.SetMotor(1, 1);
      FDevice.Unplug();
      Assert.IsType<IOException>(Assert.Throws<FishFaceException>(() => FFt.GetInputs()).InnerException);
      Assert.IsType<IOException>(Assert.Throws<FishFaceException>(() => FFt.SetMotor(1, 0)).InnerException);
      Assert.IsType<IOException>(Assert.Throws<FishFaceException>(() => FFt.GetAnalog(Inp.AX)).InnerException);
      // OpenInterface reads the device's Name, which throws once the device is unplugged.
      Assert.IsType<IOException>(Assert.Throws<FishFaceException>(() => new FishFace().OpenInterface(FDevice)).InnerException);
      // The failed SetMotor(1, 0) keeps the old word, because FOutputs is set only after
      // WriteOutputs succeeds.
      Assert.Equal(1, FFt.Outputs);
    }
  }
}
