// Stand-in for the IO-Link master that links the DTM to the sensor: ISDU reads and writes
// passed to the simulated sensor.
namespace Stubs.Device
{
	using CWGenericBase;

	/// <summary>An IO-Link master port with the simulated sensor on it.</summary>
	public class IOLinkMaster : ICommunicationChannel
	{
		public IOLinkMaster(SimulatedSensor sensor)
		{
			Sensor = sensor;
		}

		public SimulatedSensor Sensor { get; private set; }

		public bool Read(ushort index, byte subIndex, out byte[] data, out string error)
		{
			return Sensor.TryRead(index, subIndex, out data, out error);
		}

		public bool Write(ushort index, byte subIndex, byte[] data, out string error)
		{
			return Sensor.TryWrite(index, subIndex, data, out error);
		}
	}
}
