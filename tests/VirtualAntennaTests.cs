/*
 * Feeds the static VirtualAntenna synthetic fixes and checks validity, point, heading and angular
 * speed, plus GeometryGua's circular average. Tests run one at a time because both test classes
 * change static state.
 */
using System;
using System.Threading;
using TypesPoint;
using Xunit;
using _GeometryWelvobex;
using _VirtualAntenna;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class VirtualAntennaTests
{
    public VirtualAntennaTests()
    {
        // The antenna is static: a run left valid by an earlier test is started again through
        // its own error path, so every test begins from its first fix.
        if (VirtualAntenna.Status.IsValid)
        {
            // With no offset, a fix makes the estimate invalid, which the second test also relies
            // on.
            VirtualAntenna.Setup.OffsetVertical = 0;
            VirtualAntenna.UpdatePoint(new CPointF());
        }
        VirtualAntenna.Setup.OffsetVertical = 2;
    }

    static void Drive(float fromX, float toX, float y)
    {
        // Sends one fix per metre with both ends included, so Drive(0, 5, 0) sends x = 0 through
        // 5.
        for (float x = fromX; x <= toX; x++)
            VirtualAntenna.UpdatePoint(new CPointF(x, y));
    }

    [Fact]
    public void FixesAlongALineGiveAPointBehindTheLastFixAndTheLinesHeading()
    {
        Drive(0, 5, 0);

        Assert.True(VirtualAntenna.Status.IsValid);
        // The last fix at x = 5 minus the vertical offset of 2 gives 3, and travel toward +x is a
        // heading of 90 degrees.
        Assert.Equal(3f, VirtualAntenna.ResuPoint.X, 3);
        Assert.Equal(0f, VirtualAntenna.ResuPoint.Y, 3);
        Assert.Equal(90f, VirtualAntenna.ResuAzimutGrade, 2);
    }

    [Fact]
    public void NoOffsetOrASidewaysJumpMakesTheEstimateInvalidAndItStartsAgain()
    {
        VirtualAntenna.Setup.OffsetVertical = 0;
        Drive(0, 1, 0);
        Assert.False(VirtualAntenna.Status.IsValid);
        Assert.True(float.IsNaN(VirtualAntenna.ResuPoint.X));

        VirtualAntenna.Setup.OffsetVertical = 2;
        Drive(0, 5, 0);
        VirtualAntenna.UpdatePoint(new CPointF(6, 10));
        Assert.False(VirtualAntenna.Status.IsValid);

        // The repeated fix at (6, 10) plus one more at (7, 10) are enough for the estimate to be
        // valid again, at 7 - 2 = 5.
        Drive(6, 7, 10);
        Assert.True(VirtualAntenna.Status.IsValid);
        Assert.Equal(5f, VirtualAntenna.ResuPoint.X, 3);
        Assert.Equal(90f, VirtualAntenna.ResuAzimutGrade, 2);
    }

    [Fact]
    public void AngularSpeedFollowsTheTurn()
    {
        // Counterclockwise round a circle of 20 m: the compass heading falls.
        for (int step = 0; step < 12; step++)
        {
            double a = step * Math.PI / 36;
            // Steps of 5 degrees along a circle centred at (0, 20), starting at the origin, for 55
            // degrees in all.
            VirtualAntenna.UpdatePoint(new CPointF((float)(20 * Math.Sin(a)), (float)(20 - 20 * Math.Cos(a))));
            Thread.Sleep(50);
            VirtualAntenna.UpdateSpeedAngular();
        }

        Assert.True(VirtualAntenna.Status.IsValid);
        Assert.True(VirtualAntenna.SpeedAngular < 0);
    }

    [Fact]
    public void AverageRadian360AveragesAcrossZero()
    {
        float[] window = new float[15];
        GeometryGua.Angle.AverageRadian360(window, 2, 0.1f);
        // The newest two values are 0.1 and 2PI - 0.1. Their sines cancel, so the mean is 0 or
        // just under 2PI, not the arithmetic PI.
        float mean = GeometryGua.Angle.AverageRadian360(window, 2, (float)(2 * Math.PI) - 0.1f);

        Assert.True(Math.Min(mean, 2 * Math.PI - mean) < 0.001);
    }
}
