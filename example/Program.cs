using System;
using System.Globalization;
using System.Threading;
using TypesPoint;
using _MachinesFP;
using _VirtualAntenna;

// Does the host's part: sets the machine up, then takes GPS fixes from standard input, one
// "x y" pair a line in metres, estimates the antenna's point and heading for each and draws the
// machine there.
static class Program
{
    static void Main()
    {
        MachineFP.SectionsUpdateLists(3, new float[] { 2, 3, 5, 0, 0, 0, 0 });
        VirtualAntenna.Setup.OffsetVertical = 2;

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] xy = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (xy.Length < 2)
                continue;
            // A receiver delivers a fix every 200 ms or so.
            Thread.Sleep(200);
            VirtualAntenna.UpdatePoint(new CPointF(
                float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)));
            VirtualAntenna.UpdateSpeedAngular();

            CPointF point = VirtualAntenna.ResuPoint;
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "valid {0} point {1} {2} heading {3} angular speed {4}",
                VirtualAntenna.Status.IsValid, point.X, point.Y, VirtualAntenna.ResuAzimutGrade, VirtualAntenna.SpeedAngular));
            if (VirtualAntenna.Status.IsValid)
                MachineFP.DrawMachine(point.X, point.Y, VirtualAntenna.ResuAzimutGrade, VirtualAntenna.ResuAzimutGrade);
        }
    }
}
