/*
 * Starts the game through Boot and checks MyGirl's start and config parsing. The order test walks
 * every component under the root and moves forward only on a match, so the expected managers must
 * appear in that relative order, with other components allowed between them. The config tests
 * parse the shipped data for story 2. One test first copies that data to a temp folder, corrupts a
 * number and checks which tables stay empty after the throw.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The start (MyGirl's Awake, Start and Update) and the config parse from the shipped data.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void AwakeCreatesTheManagersInOrderAndUpdateRunsThem()
        {
            using (Boot boot = new Boot(2))
            {
                Component[] components = boot.Root.GetComponentsInChildren<Component>();
                Type[] expected = { typeof(ResourcesLab), typeof(MyGirl), typeof(DataMgr), typeof(CommandMgr),
                    typeof(ConfigMgr), typeof(LoadingMgr), typeof(NetMgr), typeof(ResourcesMgr), typeof(SDKMgr),
                    typeof(MouseMgr), typeof(KeyboardMgr), typeof(SoundMgr), typeof(SceneMgr) };
                // next advances only when a component's type exactly matches the next expected
                // type.
                int next = 0;
                foreach (Component component in components)
                {
                    if (next < expected.Length && component.GetType() == expected[next])
                    {
                        next++;
                    }
                }
                Assert.Equal(expected.Length, next);
                Assert.NotNull(MyGirl.commandMgr.login);
                Assert.NotNull(MyGirl.netMgr.callBack);
                Assert.Same(boot.Root.GetComponent<ResourcesLab>(), MyGirl.resourcesMgr.lab);
                // Start opened no login scene: the scene's prefab is not wired here.
                Assert.Null(MyGirl.sceneMgr.login);

                // Update drives NetMgr.Run every frame: a read failure is handled once and cleared.
                NetService.SocketError = "Read failure";
                // Running one frame makes Update handle the error, which must clear SocketError
                // and reset the phase to NULL.
                Boot.Frames(1);
                Assert.Equal("", NetService.SocketError);
                Assert.Equal(NetDef.NetPhase.NULL, MyGirl.netMgr.GetNetPhase());
            }
        }

        private static void LocalYJ()
        {
            // Saves a loading-bar value of 1 and story 2 before parsing; the filtered lookups
            // below depend on the saved story.
            MyGirl.dataMgr.loading.SaveIsCloseLoadingBar(1);
            MyGirl.dataMgr.stroy.SaveStroyID(2);
        }

        [Fact]
        public void ConfigParseFillsTheTablesAndLookupsFollowTheActiveStory()
        {
            using (new Boot())
            {
                LocalYJ();
                MyGirl.configMgr.Analytical();
                ConfigYJ yj = MyGirl.configMgr.yj;

                // These counts and values come from the shipped data files.
                Assert.Equal(1, yj.GetBase().heroineID);
                Assert.Equal(4, yj.GetCharacterList().Count);
                Assert.Equal(2, yj.GetCharacter(1).maxlevel);
                Assert.NotEmpty(yj.GetStroyInfo("1001"));
                Assert.NotEmpty(yj.GetChapterList(1));

                // Another story: the filtered lookups find nothing, the story scripts stay.
                MyGirl.dataMgr.stroy.SaveStroyID(1);
                Assert.Null(yj.GetBase());
                Assert.Empty(yj.GetCharacterList());
                Assert.NotEmpty(yj.GetStroyInfo("1001"));
            }
        }

        [Fact]
        public void AMalformedNumberStopsTheLaterSteps()
        {
            // A unique temp folder per run keeps the shipped data untouched and the runs apart.
            string copy = Path.Combine(Path.GetTempPath(), "SteamDWDLL-tests", Guid.NewGuid().ToString("N"));
            CopyFolder(Boot.Assets, copy);
            string file = Path.Combine(copy, "Android", "cf", "yj_character", "yj_character.json");
            // Replace changes every occurrence, making the number before ",100;2," unparseable.
            File.WriteAllText(file, File.ReadAllText(file).Replace("0,100;2,", "x,100;2,"));
            using (new Boot())
            {
                // Points the streaming-assets path at the copy, so Analytical reads the corrupted
                // file.
                Application.streamingAssetsPath = copy;
                LocalYJ();
                Assert.Throws<FormatException>(() => MyGirl.configMgr.Analytical());
                ConfigYJ yj = MyGirl.configMgr.yj;
                // The base table parsed before the character file stays filled, while the chapter
                // and story tables after it stay null.
                Assert.NotNull(yj.GetBase());
                Assert.Null(yj.GetChapterList(1));
                Assert.Null(yj.GetStroyInfo("1001"));
            }
        }

        /// <summary>
        /// Creates every subdirectory first, then copies each file, mapping paths by replacing the
        /// source prefix; CreateDirectory(to) covers a source with no subdirectories.
        /// </summary>
        private static void CopyFolder(string from, string to)
        {
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dir.Replace(from, to));
            }
            Directory.CreateDirectory(to);
            foreach (string path in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                File.Copy(path, path.Replace(from, to));
            }
        }
    }
}
