// Stand-in for the LightGame ad SDK (ByteDance.Union): an ad, screen-recording and video-share service
// of an Android device, not run here. Ads load and are watched to the end unless a test has the
// viewer close one early, recordings write a small placeholder clip, shares succeed when every file
// exists. As on the device, every callback comes on a later frame, never inside the call that
// caused it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace ByteDance.Union {

	public class LightGameSDK {
		private static LGRunner runner;
		private bool recording;
		private int clips;

		/// <summary>Runs each step on its own later frame.</summary>
		internal static void Later (params Action[] steps) {
			if (!runner) runner = new GameObject("[LightGameSDK]").AddComponent<LGRunner>();
			runner.StartCoroutine(Steps(steps));
		}

		private static IEnumerator Steps (Action[] steps) {
			foreach (Action step in steps) {
				yield return null;
				step();
			}
		}

		public void Init (LightGameConfig config) {
			Debug.Log("LightGameSDK init " + config.appID + " " + config.appName + " " + config.channel);
		}

		public void RequestPermissionIfNecessary () {
		}

		public LGAdManager GetADManager () {
			return new LGAdManager();
		}

		/// <summary>The device's running activity.</summary>
		public AndroidJavaObject GetActivity () {
			return new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
		}

		public void ScreenRecordOperate (LGScreenRecordDTO dto, ILGScreenRecordCallback callback) {
			if (dto.Operate == LGScreenRecordOperate.START) {
				recording = true;
			} else if (recording) {
				recording = false;
				Directory.CreateDirectory(Application.persistentDataPath);
				string path = Path.Combine(Application.persistentDataPath, "record" + ++clips + ".mp4");
				File.WriteAllText(path, "placeholder clip");
				Later(() => callback.OnSuc(new LGScreenRecordResult { RecordFilePath = path }));
			} else {
				Later(() => callback.OnFail(new LGScreenRecordResult { Errno = -1, ErrMsg = "not recording" }));
			}
		}

		public void DouYinShare (LGDouyinShareDTO dto, ILGDouYinShareCallback callback) {
			if (dto.filePaths.TrueForAll(File.Exists)) {
				Later(() => callback.OnSuc(new LGDouYinShareResult { StayInDouYin = false }));
			} else {
				Later(() => callback.OnFail(new LGDouYinShareResult { Errno = -2, ErrMsg = "file not found" }));
			}
		}
	}

	internal class LGRunner : MonoBehaviour {
	}

	public class LightGameConfig {
		internal string appID, appName, channel;

		public class Builder {
			private LightGameConfig config = new LightGameConfig();
			public Builder AppID (string appID) { config.appID = appID; return this; }
			public Builder AppName (string appName) { config.appName = appName; return this; }
			public Builder Channel (string channel) { config.channel = channel; return this; }
			public LightGameConfig Build () { return config; }
		}
	}

	public static class LGGameReportHelper {
		public static void OnEventLogin (string method, bool success) {
			Debug.Log("event login " + method + " " + success);
		}
	}

	public static class LGLogManager {
		public static void OnEventV3 (string eventName, string paramsJson) {
			Debug.Log("event " + eventName + " " + paramsJson);
		}
	}

	public class LGAdManager {
		/// <summary>An empty code id is refused; else the ad loads on a later frame.</summary>
		public void LoadRewardVideoAd (LGRewardVideoAdDTO dto, ILGRewardVideoAdCallback callback) {
			if (string.IsNullOrEmpty(dto.codeID)) {
				LightGameSDK.Later(() => callback.OnError(40004, "empty code id"));
			} else {
				LightGameSDK.Later(() => callback.OnRewardVideoAdLoad(new LGRewardVideoAd(dto)));
			}
		}

		public void LoadFullScreenVideoAd (LGFullScreenVideoAdDTO dto, ILGFullScreenVideoAdCallback callback) {
			if (string.IsNullOrEmpty(dto.codeID)) {
				LightGameSDK.Later(() => callback.OnError(40004, "empty code id"));
			} else {
				LightGameSDK.Later(() => callback.OnFullScreenVideoAdLoad(new LGFullScreenVideoAd()));
			}
		}
	}

	public class LGBaseConfigAdDTO {
		internal string codeID;

		public class ExpectedImageSize {
			public ExpectedImageSize (int width, int height) { }
		}

		public void SetCodeID (string codeID) { this.codeID = codeID; }
		public void SetExpectedImageSize (ExpectedImageSize size) { }
		public void SetVideoPlayOrientation (int orientation) { }
	}

	public class LGRewardVideoAdDTO : LGBaseConfigAdDTO {
		internal string rewardName;
		internal int rewardAmount;

		public void SetUserID (string userID) { }
		public void SetRewardName (string rewardName) { this.rewardName = rewardName; }
		public void SetRewardAmount (int rewardAmount) { this.rewardAmount = rewardAmount; }
		public void SetExtra (string extra) { }
	}

	public class LGFullScreenVideoAdDTO : LGBaseConfigAdDTO {
	}

	public class LGRewardVideoAd {
		private LGRewardVideoAdDTO dto;
		private ILGRewardAdInteractionCallback interaction;
		private bool disposed;

		internal LGRewardVideoAd (LGRewardVideoAdDTO dto) { this.dto = dto; }

		public void SetInteractionCallback (ILGRewardAdInteractionCallback callback) { interaction = callback; }
		public void SetDownloadCallback (ILGAppDownloadCallback callback) { }
		public int GetInteractionType () { return 0; }
		public void Dispose () { disposed = true; }

		/// <summary>Set to have the viewer close the ad before the video ends.</summary>
		public bool closedEarly;

		/// <summary>A viewer who watches the ad to the end, then closes it.</summary>
		public void ShowRewardVideoAd () {
			if (disposed || interaction == null) return;
			if (closedEarly) {
				LightGameSDK.Later(() => interaction.OnAdShow(), () => interaction.OnAdClose());
				return;
			}
			LightGameSDK.Later(
				() => interaction.OnAdShow(),
				() => {
					interaction.OnVideoComplete();
					interaction.OnRewardVerify(true, dto.rewardAmount, dto.rewardName);
				},
				() => interaction.OnAdClose());
		}
	}

	public class LGFullScreenVideoAd {
		public void SetInteractionCallback (ILGFullScreenVideoAdInteractionCallback callback) { }
		public void SetDownloadCallback (ILGAppDownloadCallback callback) { }
		public int GetInteractionType () { return 0; }
		public void Dispose () { }
	}

	public enum LGScreenRecordOperate { START, STOP }

	public class LGScreenRecordDTO {
		public LGScreenRecordOperate Operate;
	}

	public class LGScreenRecordResult {
		public int Errno;
		public string ErrMsg;
		public string RecordFilePath;
	}

	public class LGDouyinShareDTO {
		internal List<string> filePaths = new List<string>();

		public enum Type { VIDEO }

		public class DyMicroAPPInfo {
			public void SetAppTitle (string title) { }
			public void SetDescription (string description) { }
			public void SetAppId (string appId) { }
			public void SetAppUrl (string appUrl) { }
		}

		public void SetShareType (Type type) { }
		public void AddFilePath (string path) { filePaths.Add(path); }
		public void SetBackClass (string backClass) { }
		public void SetDyMicroAPPInfo (DyMicroAPPInfo info) { }
	}

	public class LGDouYinShareResult {
		public int Errno;
		public string ErrMsg;
		public bool StayInDouYin;
	}

	public interface ILGAppParam { }

	public interface ILGAppDownloadCallback { }

	public interface ILGFullScreenVideoAdInteractionCallback { }

	public interface ILGDouYinShareCallback {
		void OnFail (LGDouYinShareResult shareResult);
		void OnSuc (LGDouYinShareResult shareResult);
	}

	public interface ILGScreenRecordCallback {
		void OnFail (LGScreenRecordResult recordResult);
		void OnSuc (LGScreenRecordResult recordResult);
	}

	public interface ILGRewardVideoAdCallback {
		void OnError (int code, string message);
		void OnRewardVideoAdLoad (LGRewardVideoAd ad);
	}

	public interface ILGFullScreenVideoAdCallback {
		void OnError (int code, string message);
		void OnFullScreenVideoAdLoad (LGFullScreenVideoAd ad);
	}

	public interface ILGRewardAdInteractionCallback {
		void OnAdShow ();
		void OnVideoComplete ();
		void OnRewardVerify (bool rewardVerify, int rewardAmount, string rewardName);
		void OnAdClose ();
	}
}
