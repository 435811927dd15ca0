/// <summary>
/// Callback interfaces through which the network and platform layers report connection, packet and
/// gift events, plus enumerations for in-app purchase errors, packet encryption kinds and packet
/// command codes.
/// </summary>
public interface INetwork
{
	void OnReceiveServerMessage(PROTOCAL_TYPE pType);
	void OnConnectServer();
	void OnDisconnectServer();
}

/// <summary>
/// Unlike INetwork, OnReceivePacket also hands over the raw packet bytes with the protocol type.
/// </summary>
public interface INetworkExtend
{
	void OnReceivePacket(PROTOCAL_TYPE pType, byte[] pPacket);
	void OnConnect();
	void OnDisconnect();
	void OnSend();
	void OnReDisconnect();
}

/// <summary>
/// Each callback takes its data as a single string argument.
/// </summary>
public interface IRalraTiaMessageDelegater
{
	void onGetGift(string arg);
	void onGetGiftFailed(string arg);
	void RalratiaLiveOnEvent(string arg);
	void onGameResume(string arg);
}

public enum INAPP_ERROR
{
	SKErrorUnknown = 0,
	SKErrorClientInvalid,
	SKErrorPaymentCancelled,
	SKErrorPaymentInvalid,
	SKErrorPaymentNotAllowed,
	MAX,
}

/// <summary>
/// Values are explicit and not sequential, so default(PACKET_ENCRYPT_TYPE), which is 0, matches
/// none of them.
/// </summary>
public enum PACKET_ENCRYPT_TYPE
{
	pET_NONE = 14,
	pET_XOR = 25,
	pET_AES = 13,
}

/// <summary>
/// Command codes are explicit and grouped by thousands. No member is 0, so an uninitialized field
/// matches no command.
/// </summary>
public enum PACKET_TYPE
{
	CMD_REQUEST_CHECK_VERSION = 1000,
	CMD_REQUEST_LOGIN = 2001,
	CMD_REQUEST_SELECT_TEAM = 2101,
	CMD_ADD_USER = 3002,
	CMD_REMOVE_USER = 3003,
	CMD_SELECT_ROLE = 3004,
	CMD_ANSWER_MYROLE = 3005,
	CMD_USER_ROLE = 3006,
	CMD_READY = 3007,
	CMD_PREPARE_LOADGAME = 3008,
	CMD_LOADING_COMPLETE = 3009,
	CMD_READY_GAME = 3010,
	CMD_PREPARE_COUNT = 3011,
	CMD_THROW_BALL = 3012,
	CMD_HIT = 3013,
	CMD_SWING = 3014,
	CMD_NOTHING = 3015,
	CMD_TURN_RESULT = 3016,
	CMD_TURN_COMPLETE = 3017,
	CMD_PREPARE_GAME = 3018,
	CMD_PREPARE_STATE_ENTER = 4001,
	CMD_LINEUP_STATE_ENTER = 4002,
	CMD_THROW_STATE_ENTER = 4003,
	CMD_ARENA_INFO = 4004,
	CMD_HOMETEAM_INFO = 4005,
	CMD_AWAYTEAM_INFO = 4006,
}
