// Game server stand-in: an account's tie to another account in the friend lists: a request one has sent the other,
// or friendship; the friendship points sent between them (one a day each way, taken within a day).
using System;

namespace GameServer
{
	sealed class Friend
	{
		public const byte Sent = 0, Received = 1, Friends = 2;	// the relation as the friend lists show it

		public byte State;
		public DateTime NextSend = DateTime.MinValue;		// when a point can be sent to the other again
		public DateTime PointUntil = DateTime.MinValue;	// a point from the other waits to be taken until then
	}
}
