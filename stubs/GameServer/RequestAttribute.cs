// Game server stand-in: marks a handler with the request it answers.
using System;

namespace GameServer
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	sealed class RequestAttribute : Attribute
	{
		public readonly Protocol Type;

		public RequestAttribute(Protocol type)
		{
			Type = type;
		}
	}
}
