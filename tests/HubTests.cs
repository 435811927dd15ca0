using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// Jobs 8-12, 50, 53 and 55: the main menu's attendance, monthly gift and offers, what the server pushes while the player idles,
// the mission alert and the basic missions, pause/resume with its reconnect and local pushes, and the help pages.
[Collection("Game")]
public class HubTests
{
	readonly Game m_Game;

	public HubTests(Game game)
	{
		m_Game = game;
	}

	// Back to the main menu with the popups that wait there (the welcome gift, earlier results) answered.
	string Home()
	{
		m_Game.Home();
		for (int i = 0; i < 5; i++)
		{
			Player.Click("Anchor/CommonDlg_Icon(Clone)/Icon_Frame/Icon_ConfirmBtn");
			Player.Click("Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK");
			Player.Click("Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2");
		}
		return m_Game.Play("wait 1");
	}

	static PersonalData Personal
	{
		get { return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData; }
	}

	// Job 8: a new account's first main menu shows the welcome attendance with day 1 checked and its gift; the
	// Attendance button checks today in and shows the month's calendar; the day's gift comes by mail, and keeping it
	// adds its gold.
	[Fact]
	public void AttendanceChecksTodayIn()
	{
		Assert.Contains("Anchor/WelcomeAttendancePopup(Clone)/Title \"Welcome Attendance\"", m_Game.MainMenu);
		Assert.Contains("Icon_Desc \"You received today's gift.\"", m_Game.MainMenu);
		Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/AttandanceBtn", "wait 3");
		Assert.Contains("GameManager/m_AttendancePopUp/grid/AttendanceListItem(Clone)[24]/Day \"24\"", tree);
		Assert.True(Personal.bAttendance);
		Assert.Equal(1, Personal.AttendanceDay);
		Assert.Equal(DateTime.Today.Month, Personal.AttendanceMonth);
		int gold = Personal.m_nPoint;
		tree = m_Game.Play("click GameManager/m_AttendancePopUp/CloseBtn", "click Anchor/MainMenuPanel/MailBtn", "wait 2");
		string message = Array.Find(tree.Split('\n'), l => l.EndsWith("/Message \"Attendance gift: month " + DateTime.Today.Month + ", day 1\""));
		Assert.NotNull(message);
		tree = m_Game.Play("click " + message.Substring(0, message.LastIndexOf("/Message")) + "/KeepBtn/ActiveBtn", "wait 2");
		Assert.Equal(gold + 500, Personal.m_nPoint);
		Assert.Contains("CurGold \"" + (gold + 500).ToString("N0") + "\"", tree);
		Home();
	}

	// Job 9: the monthly gift is bought with stars, then today's extra claim is bought too.
	[Fact]
	public void MonthlyGiftIsBoughtAndClaimedOnceMore()
	{
		Home();
		int stars = Personal.m_nCash;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/FixPurchaseBtn", "wait 1", "click Anchor/FixPurchase(Clone)/BuyGroup/BuyBtn",
			"wait 3", "click Anchor/FixPurchase(Clone)/myToggle", "wait 1");
		Assert.Contains("ActiveFixPurchaseSlot(Clone)/m_CurrentDay \"1\"", tree);
		Assert.Contains("ActiveFixPurchaseSlot(Clone)/m_RemainDay \"29\"", tree);
		m_Game.Play("click Anchor/FixPurchase(Clone)/MyGroup/m_Grid/ActiveFixPurchaseSlot(Clone)/m_AddAttendanceBtn", "wait 1",
			"click Anchor/FixPurchase(Clone)/MyGroup/AddAttendancePopup/OkBtn", "wait 2");
		FixPurchaseData gift = Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList[0];
		Assert.Equal(2, gift.m_CheckCount);
		Assert.Equal(1, gift.m_AddCheckCount);
		Assert.Equal(28, gift.m_RemainDay);
		Assert.Equal(stars - 30 - 5, Personal.m_nCash);
		m_Game.Play("click Anchor/FixPurchase(Clone)/CloseBtn");
	}

	// Job 10: the first main menu offers the one-time sale; the star package goes to the store, which answers unpaid,
	// so it is not bought.
	[Fact]
	public void OneTimeSaleIsOfferedAndTheStarPackageStaysUnpaid()
	{
		Assert.Contains("Anchor/OneTimePopUp(Clone)/OkCancel_Frame/Desc \"A special offer for today only.\"", m_Game.MainMenu);
		Home();
		int stars = Personal.m_nCash;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/StarPackageBtn", "wait 1",
			"click Anchor/StarPackage(Clone)/m_Grid/StarPackageSlot_0/m_PriceInfo", "wait 3");
		Assert.Contains("\"The purchase could not be completed.\"", tree);
		Assert.Equal(stars, Personal.m_nCash);
		Home();
	}

	// Job 53: Option -> Help: the system tab shows its first page, and the next arrow turns to the second.
	[Fact]
	public void HelpPagesTurn()
	{
		Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/OptionBtn", "wait 2", "click Anchor/Anchor(BL)/HelpBtn", "wait 1",
			"click Anchor/MainPanel/m_HelpGroup/StateToggle1", "click Anchor/MainPanel/m_HelpGroup/m_NextBtn");
		Assert.Contains("m_HelpGroup/SystemList1/Title \"Card grades\"", tree);
		Assert.Contains("m_HelpGroup/NumLabel \"[ffffff]1 [ffab00]2 [ffffff]3 4 5 6 7 8 \"", tree);
		Home();
	}

	// Job 54: the back button during a tutorial on the main menu asks to leave it: Close goes on with the tutorial,
	// OK ends it and shows the tutorial hall again.
	[Fact]
	public void TutorialIsLeftByTheBackButton()
	{
		// The hall shows once a day unless ticked off: as on another day (another test may have ticked it off today).
		GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDay = DateTime.Now.Day % 28 + 1;
		GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDB.WriteData();
		Home();
		m_Game.Play("click Anchor/MainMenuPanel/OptionBtn", "wait 2");
		Home();
		string back = "click Anchor/TopBarGroup/TopBarGroup(TL)/BackBtn";
		string tree = m_Game.Play("click Anchor/TutorialPopUp/TutorialGroup/Tutorial_Recruit/Button", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 3", back, "wait 1",
			"click Anchor/RewardBackPopUp/CloseBtn", "wait 1");
		Assert.Contains("Anchor/Tutorial/00_Tutorial_BalloonBC [button]", tree);
		Assert.DoesNotContain("Anchor/RewardBackPopUp/", tree);
		tree = m_Game.Play(back, "wait 1", "click Anchor/RewardBackPopUp/OkBtn", "wait 3");
		Assert.False(Singlton<TutoManager>.I.GetActive());
		Assert.Contains("Anchor/TutorialPopUp/TutorialGroup/Tutorial_Recruit/Button [button]", tree);
	}

	static void Receive(PROTOCAL_TYPE type, Action<BinaryWriter> body)
	{
		MemoryStream ms = new MemoryStream();
		body(new BinaryWriter(ms, Encoding.Unicode));
		GameObject.Find("NetManager").GetComponent<s_NetManager>().OnReceivePacket(type, ms.ToArray());
	}

	// Job 11: what the server pushes reaches the screen: new mail lights the mail badge (through the client's receive
	// path); a notice typed into the server's console runs in the ticker, and a VIP grade given there raises the grade
	// with its effect.
	[Fact]
	public void PushedMailNoticeAndVipUpdateReachTheScreen()
	{
		Home();
		Receive(PROTOCAL_TYPE.E_NEW_MAIL, w => w.Write((byte)2));
		m_Game.ServerConsole("notice Maintenance at noon");
		m_Game.ServerConsole("vip " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName + " 2");
		string tree = m_Game.Play("wait 1");
		Assert.Contains("Anchor/MainMenuPanel/MailBtn/New/Label \"N\"", tree);
		Assert.Contains("Maintenance at noon", tree);
		Assert.Equal(2, Personal.btVipGrade);
		Assert.Equal(BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_GRADE_POINT).value[2], Personal.nTotalVipPoint);
		Assert.NotNull(GameObject.Find("Anchor/VIPEffect(Clone)"));
	}

	// Job 11: two notices typed into the server's console in one scene show in turn: the second as the first's scroll ends.
	[Fact]
	public void TwoNoticesInARowShowInTurn()
	{
		Home();
		m_Game.Play("click Anchor/MainMenuPanel/MissionBtn", "wait 2");
		m_Game.ServerConsole("notice First of two");
		m_Game.ServerConsole("notice Second of two");
		string tree = m_Game.Play("wait 1");
		Assert.Contains("ServiceNoticeMessage \"[Notice] [ffff00]First of two[-]\"", tree);
		Assert.DoesNotContain("Second of two", tree);
		tree = m_Game.Play("wait 31");
		Assert.Contains("ServiceNoticeMessage \"[Notice] [ffff00]Second of two[-]\"", tree);
		Home();
	}

	// The mission screen's row that shows the mission of that title.
	static string MissionRow(string tree, string title)
	{
		string line = Array.Find(tree.Split('\n'), l => l.EndsWith("/Title \"" + title + "\""));
		Assert.NotNull(line);
		return line.Substring(0, line.LastIndexOf("/Title"));
	}

	// Job 50: a basic mission done after a new start (a card's details) brings up the main menu's mission alert, whose
	// OK opens the basic missions with its reward to take.
	[Fact]
	public void MissionAlertOpensTheBasicMissions()
	{
		m_Game.Restart();
		m_Game.Play("click Anchor/MainMenuPanel/MyTeamBtn", "wait 3", "click Anchor/LineUpPanel/LineUpGroup/PitcherGroup/PitchercardPos1",
			"click Anchor/LineUpPanel/LineUpGroup/DetailBtn", "wait 1");
		Home();
		Player.Click("Anchor/TutorialPopUp/CloseBtn");
		string tree = m_Game.Play("wait 1");
		// The alert counts every mission done and not yet collected, the day's visit too where it waits.
		int daily = GlobalData.GetLevelManager().m_MissionManager.m_DailyMission.Count(m => m.m_State == eMissionState.Complete);
		int basic = GlobalData.GetLevelManager().m_MissionManager.m_BasicMission.Count(m => m.m_State == eMissionState.Complete);
		Assert.Contains("Anchor/MissionAlramPopup/Frame/Explain \"You have " + (daily > 0 ? daily + " daily and " : "") + basic
			+ " basic missions to collect.\"", tree);
		tree = m_Game.Play("click Anchor/MissionAlramPopup/Frame/" + (daily > 0 ? "Ok2Btn" : "OkBtn"), "wait 2");
		Assert.Contains(MissionRow(tree, "Scouting report") + "/RewardBtn/ActiveBtn [button]", tree);
		Home();
	}

	// Job 50: a basic mission done before a new start (a lineup change) is listed on the mission screen's basic tab, and
	// its reward, taken there, comes by mail.
	[Fact]
	public void BasicMissionOfAnEarlierStartIsClaimed()
	{
		Home();
		m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3", "click Anchor/LineUpPanel/LineUpGroup/PitcherGroup/PitchercardPos1",
			"click Anchor/LineUpPanel/LineUpGroup/PitcherGroup/PitchercardPos2", "click Anchor/LineUpPanel/LineUpGroup/ChangeBtn", "wait 2");
		m_Game.Restart();
		Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/MissionBtn", "wait 2", "click Anchor/MainUI/BasicTab", "wait 1");
		int mails = Personal.m_NewMailCount;
		tree = m_Game.Play("click " + MissionRow(tree, "New lineup") + "/RewardBtn/ActiveBtn", "wait 2");
		Assert.Contains("ReceivePopup/Frame/ItemInfo/Title \"3 Stars\"", tree);
		Assert.Equal(mails + 1, Personal.m_NewMailCount);
		Home();
	}

	// Job 12: going to the background drops the connection on purpose and schedules the comeback pushes; back in the
	// game the client reconnects to its session and the server answers its requests again.
	[Fact]
	public void PauseReconnectsAndSchedulesComebackPushes()
	{
		Home();
		s_NetManager net = GameObject.Find("NetManager").GetComponent<s_NetManager>();
		Engine.ApplicationPause(true);
		Engine.ApplicationPause(false);
		DateTime? comeback = HiveManager.GetLocalPush((int)eAosLocalPush.ID_Come_Back);
		Assert.NotNull(comeback);
		Assert.InRange((comeback.Value - DateTime.Now).TotalDays, 6.9, 7.5);
		Assert.False(net.IsConnectComplete());
		Personal.AttendanceDay = 0;
		string tree = m_Game.Play("wait 3", "click Anchor/MainMenuPanel/AttandanceBtn", "wait 2");
		Assert.True(net.IsConnectComplete());
		Assert.Contains("GameManager/m_AttendancePopUp/grid/AttendanceListItem(Clone)/Day \"1\"", tree);
		Assert.Equal(1, Personal.AttendanceDay);
		m_Game.Play("click GameManager/m_AttendancePopUp/CloseBtn");
	}

	// Job 55: a caught error offers to send the report log; OK uploads it by FTP to the report server (the setting
	// GAME_FTP_HOST points it at this machine) into the day's folder and deletes it. A hack callback from the native
	// side shows its warning, whose OK leads to the exit (a popup only, as in the editor this runs as).
	[Fact]
	public void ErrorReportIsUploadedAndTheHackCallbackWarns()
	{
		Home();
		using (FtpReceiver ftp = new FtpReceiver())
		{
			Environment.SetEnvironmentVariable("GAME_FTP_HOST", "127.0.0.1:" + ftp.Port);
			GlobalData.GetLevelManager().ReportLogFile("table load failed");
			string log = Application.persistentDataPath + "/ReportLog.txt";
			LogManager.ShowErrorLogPopup(1170137, GameScene.None, null);
			m_Game.Play("wait 1", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 1");
			string name = ftp.Files.Keys.Single();
			Assert.StartsWith("/Report/" + DateTime.Now.ToString("yyyy-MM-dd") + "/AD_", name);
			Assert.EndsWith("_" + Personal.m_nGameIndex + "_ReportLog.txt", name);
			Assert.Contains("table load failed", ftp.Files[name]);
			Assert.False(File.Exists(log));
		}
		Home();
		GameObject.Find("LevelManager").SendMessage("OnHackDetected", "");
		string tree = m_Game.Play("wait 1");
		Assert.Contains("The device is either rooted or is using an illegal program. Exiting game now.", tree);
		Home();
	}

	// Just enough of an FTP server on this machine to take the report: any login, folders, passive uploads.
	sealed class FtpReceiver : IDisposable
	{
		readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
		public readonly Dictionary<string, string> Files = new Dictionary<string, string>();

		public FtpReceiver()
		{
			m_Listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient client = m_Listener.AcceptTcpClient();
						new Thread(() => Serve(client)) { IsBackground = true }.Start();
					}
				}
				catch (SocketException)
				{
				}
			}) { IsBackground = true }.Start();
		}

		public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

		void Serve(TcpClient client)
		{
			using (client)
			{
				StreamReader reader = new StreamReader(client.GetStream());
				StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
				TcpListener data = null;
				string dir = "/";
				writer.WriteLine("220 ready");
				for (string line; (line = reader.ReadLine()) != null;)
				{
					string command = line.Split(' ')[0].ToUpperInvariant();
					string arg = line.Length > command.Length ? line.Substring(command.Length + 1) : "";
					switch (command)
					{
					case "USER": writer.WriteLine("331 password"); break;
					case "PASS": writer.WriteLine("230 in"); break;
					case "PWD": writer.WriteLine("257 \"" + dir + "\""); break;
					case "CWD": dir = arg.EndsWith("/") ? arg : arg + "/"; writer.WriteLine("250 ok"); break;
					case "MKD": writer.WriteLine("257 made"); break;
					case "PASV":
					case "EPSV":
						data = new TcpListener(IPAddress.Loopback, 0);
						data.Start();
						int port = ((IPEndPoint)data.LocalEndpoint).Port;
						writer.WriteLine(command == "PASV" ? "227 passive (127,0,0,1," + port / 256 + "," + port % 256 + ")" : "229 passive (|||" + port + "|)");
						break;
					case "STOR":
						writer.WriteLine("150 sending");
						using (TcpClient upload = data.AcceptTcpClient())
						{
							string content = new StreamReader(upload.GetStream()).ReadToEnd();
							lock (Files)
							{
								Files[arg.StartsWith("/") ? arg : dir + arg] = content;
							}
						}
						data.Stop();
						writer.WriteLine("226 stored");
						break;
					case "QUIT": writer.WriteLine("221 bye"); return;
					default: writer.WriteLine("200 ok"); break;
					}
				}
			}
		}

		public void Dispose()
		{
			m_Listener.Stop();
		}
	}
}
