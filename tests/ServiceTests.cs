/*
 * Runs the more-apps feed, its two preview images, the loading screen and the ad object inside the
 * running scene, and checks what they fetch, request and keep. A small HTTP server on the loopback
 * address serves JSON and image bytes from an in-memory table, so downloads finish without the
 * outside network. Each test steps the engine with EngineHost.Frame and sleeps between frames so
 * that background downloads and the server thread can progress. It then asserts on fields of the
 * scene parts and on the request lists that MobileAds collects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ServiceTests : SceneTest
    {
        /// <summary>Serves the files by path on a free port of this machine until disposed.</summary>
        sealed class Server : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Keyed by the URL's absolute path with its leading slash, such as "/ads.json". Tests
            /// fill it after construction, which works because a lookup happens only when a request
            /// arrives.
            /// </summary>
            public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
            public readonly string root;

            public Server()
            {
                // Binding to port 0 lets the system pick a free port. The probe is stopped so that
                // HttpListener can take that port for its prefix, which must end in a slash.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                root = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
                probe.Stop();
                listener.Prefixes.Add(root);
                listener.Start();
                // Accept loop on a pool thread: each request gets the stored bytes for its path,
                // and closing the response sends them.
                Task.Run(async () =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context = await listener.GetContextAsync();
                        context.Response.OutputStream.Write(files[context.Request.Url.AbsolutePath]);
                        context.Response.Close();
                    }
                });
            }

            /// <summary>
            /// Stops accepting, so later requests to root find nothing listening.
            /// </summary>
            public void Dispose() => listener.Stop();
        }

        [Fact]
        public void MoreAppsFeed()
        {
            using Server server = new Server();
            // Each item is a four-element array: a name, an empty string, an icon URL on this
            // server and a store link. Index i appears in all of them, so each position can be
            // checked on its own.
            IEnumerable<string> items = Enumerable.Range(0, 25).Select(i => $"[\"App {i}\",\"\",\"{server.root}icon{i}.png\",\"https://store.example/app{i}\"]");
            server.files["/ads.json"] = Encoding.UTF8.GetBytes($"[{{\"items\":[{string.Join(",", items)}]}}]");
            for (int i = 0; i < 25; i++)
                server.files[$"/icon{i}.png"] = new byte[] { 137, (byte)i };
            server.files["/first.png"] = new byte[] { 137, 101 };
            server.files["/second.png"] = new byte[] { 137, 102 };

            GetDataFromJson feed = RunningScene.Part<GetDataFromJson>("MoreApps");
            feed.url = server.root + "ads.json";
            feed.IconUrlArray = new string[25];
            feed.playStoreLinks = new string[25];
            feed.JsonData = new Texture[25];
            JsonExample1 images = RunningScene.Part<JsonExample1>("MoreAppsImages");
            images.image = RunningScene.Part<RawImage>("Image");
            images.image1 = RunningScene.Part<RawImage>("Image1");
            images.url = server.root + "first.png";
            images.url1 = server.root + "second.png";

            // Runs at most 1000 frames and stops early once every icon slot holds a texture and
            // the second preview has loaded.
            for (int frame = 0; frame < 1000 && (feed.JsonData.Contains(null) || images.image1.texture == null); frame++)
            {
                EngineHost.Frame(RunningScene.FrameLength);
                Thread.Sleep(5);
            }

            for (int i = 0; i < 25; i++)
            {
                Assert.Equal($"{server.root}icon{i}.png", feed.IconUrlArray[i]);
                Assert.Equal($"https://store.example/app{i}", feed.playStoreLinks[i]);
                Assert.Equal(server.files[$"/icon{i}.png"], ((Texture2D)feed.JsonData[i]).bytes);
            }
            Assert.Equal(server.files["/first.png"], ((Texture2D)images.image.texture).bytes);
            Assert.Equal(server.files["/second.png"], ((Texture2D)images.image1.texture).bytes);
        }

        [Fact]
        public void UnreachableFeedLeavesTheListsEmpty()
        {
            GetDataFromJson feed = RunningScene.Part<GetDataFromJson>("MoreApps");
            // Disposed at once, so the URL names a port with nothing listening.
            using (Server closed = new Server())
                feed.url = closed.root + "ads.json";
            feed.IconUrlArray = new string[25];
            feed.JsonData = new Texture[25];
            for (int frame = 0; frame < 200; frame++)
            {
                EngineHost.Frame(RunningScene.FrameLength);
                Thread.Sleep(5);
            }
            // With the download failing, the arrays keep the nulls they were given.
            Assert.All(feed.IconUrlArray, Assert.Null);
            Assert.All(feed.JsonData, Assert.Null);
        }

        [Fact]
        public void LoadingScreen()
        {
            MobileAds.requests.Clear();
            // -1 marks that no level has been requested yet.
            Application.requestedLevel = -1;
            RunningScene.Services();
            RunningScene.Part<loading>("Loading");
            Frames(4, 1);
            // After these frames the three ads are requested in this order but no level is
            // requested yet. One more frame then requests level 8.
            Assert.Equal(new[] { "YOUR_INTERSTITIAL_AD_UNIT_ID", "YOUR_REWARDED_VIDEO_AD_UNIT_ID", "YOUR_BANNER_AD_UNIT_ID" }, MobileAds.requests);
            Assert.Equal(-1, Application.requestedLevel);
            EngineHost.Frame(1);
            Assert.Equal(8, Application.requestedLevel);
        }

        [Fact]
        public void Ads()
        {
            MobileAds.requests.Clear();
            MobileAds.initialized.Clear();
            RunningScene.Services();
            RunningScene.Part<AdScript>("AdScript");
            EngineHost.Frame(RunningScene.FrameLength);
            AdmobAds.instance.showBannerAd();
            AdmobAds.instance.ReloadAd();
            // A scene with the ad object loaded again: its copy goes, and the first serves on.
            AdmobAds first = AdmobAds.instance;
            AdmobAds again = RunningScene.Part<AdmobAds>("AdmobAds");
            EngineHost.Frame(RunningScene.FrameLength);
            // A destroyed Unity object converts to false, so this checks that the second copy's
            // game object was destroyed during the frame.
            Assert.False(again.gameObject);
            Assert.Same(first, AdmobAds.instance);
            // The app ID is initialised only once despite the second copy.
            Assert.Equal(new[] { "YOUR_ADMOB_APP_ID" }, MobileAds.initialized);
            // The list fixes the order of all six requests made from start-up through ReloadAd, so
            // reordering the load calls changes this result.
            Assert.Equal(new[] { "YOUR_INTERSTITIAL_AD_UNIT_ID", "YOUR_REWARDED_VIDEO_AD_UNIT_ID", "ca-app-pub-3940256099942544/6300978111",
                "YOUR_BANNER_AD_UNIT_ID", "YOUR_INTERSTITIAL_AD_UNIT_ID", "YOUR_REWARDED_VIDEO_AD_UNIT_ID" }, MobileAds.requests);
            Assert.False(AdmobAds.instance.interstitial.IsLoaded() || AdmobAds.instance.rewardBasedVideo.IsLoaded());
        }
    }
}
