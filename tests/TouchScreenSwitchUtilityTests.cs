using System;
using System.IO;
using Microsoft.Win32;
using TouchScreenSwitchUtility;
using Xunit;

/// <summary>
/// TouchScreenSwitchUtility's parts that need no WPF, on the sensor stand-in in stubs/.
/// </summary>
public class TouchSensorControllerTests : IDisposable
{
    readonly string state = Path.GetTempFileName();

    public TouchSensorControllerTests()
    {
        Environment.SetEnvironmentVariable("CFG_TEST_STATE", state);
    }

    public void Dispose()
    {
        File.Delete(state);
    }

    void Sensor(string contents)
    {
        File.WriteAllText(state, contents);
    }

    [Theory]
    [InlineData("touch=1\n", 1)]
    [InlineData("touch=0\n", 0)]
    [InlineData("answer=0\n", -1)]
    public void GetSensorStateGivesOneForOnZeroForOffAndMinusOneForAFailure(string sensor, int expected)
    {
        Sensor(sensor);
        Assert.Equal(expected, TouchSensorController.GetSensorState());
    }

    [Fact]
    public void ChangeTouchSensorStateTurnsTouchOffForFalseAndOnForTrue()
    {
        Sensor("touch=1\n");

        TouchSensorController.ChangeTouchSensorState(false);
        Assert.Equal(0, TouchSensorController.GetSensorState());
        Assert.Equal(0, TouchSensorController.CurrentSensorState);

        TouchSensorController.ChangeTouchSensorState(true);
        Assert.Equal(1, TouchSensorController.GetSensorState());
        Assert.Equal(1, TouchSensorController.CurrentSensorState);
    }

    [Fact]
    public void ResumeSensorStateAppliesOnlyAnOffStateAgain()
    {
        // A device that comes back starts with touch on.
        Sensor("touch=1\n");
        TouchSensorController.CurrentSensorState = 1;
        Assert.True(TouchSensorController.ResumeSensorState());
        Assert.Equal(1, TouchSensorController.GetSensorState());

        TouchSensorController.CurrentSensorState = 0;
        Assert.True(TouchSensorController.ResumeSensorState());
        Assert.Equal(0, TouchSensorController.GetSensorState());

        Sensor("touch=1\nanswer=0\n");
        Assert.False(TouchSensorController.ResumeSensorState());
    }
}

public class RegistryAccessTests
{
    [Fact]
    public void AValueSetIsReadBackAndAMissingOneGivesMinusOne()
    {
        string keyPath = RegistryAccess.HKEY_CURRENT_USER_TSCP + @"\Tests";
        try
        {
            Assert.True(RegistryAccess.SetValue(keyPath, RegistryAccess.KEYNAME_ERROR_COUNTER_MAX, 7));
            Assert.Equal(7, RegistryAccess.GetValue(keyPath, RegistryAccess.KEYNAME_ERROR_COUNTER_MAX));
            Assert.Equal(-1, RegistryAccess.GetValue(keyPath, RegistryAccess.KEYNAME_COUNTER_RESET_TIME));
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
        }
    }
}
