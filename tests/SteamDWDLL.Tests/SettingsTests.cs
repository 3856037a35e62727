/*
 * Checks sound and language settings inside a Boot scope. Volume tests save values through
 * DataSound, apply them with SoundMgr.UpdateVol and read SoundMgr's private AudioSources by
 * reflection. Language tests write rows into ConfigLanguage's private tables by reflection, then
 * query LanguageMgr or ConfigLanguage directly.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// Sound settings (DataSound in PlayerPrefs, applied by SoundMgr to its three AudioSources, as
    /// the game-set sliders do) and language lookups (LanguageMgr over ConfigLanguage's tables).
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Reads a non-public instance field of MyGirl.sound by name. If the field is renamed,
        /// GetField returns null and the test fails on the call.
        /// </summary>
        private static AudioSource Source(string field)
        {
            return (AudioSource)typeof(SoundMgr).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MyGirl.sound);
        }

        // No code in the project fills the language tables, so a test puts rows in as a load would.
        private static void FillLanguage(string field, params ConfigDefLanguage.LanguageInfo[] rows)
        {
            // The new list replaces whatever the table field held before, so only the given rows
            // exist.
            ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo> list = new ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo>();
            list.Data = new List<ConfigDefLanguage.LanguageInfo>(rows);
            typeof(ConfigLanguage).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(MyGirl.configMgr.language, list);
        }

        private static ConfigDefLanguage.LanguageInfo Row(int scene, int page, int index, string text)
        {
            return new ConfigDefLanguage.LanguageInfo { scene = scene, page = page, index = index, language = text };
        }

        [Fact]
        public void FirstStartSavesFullVolumeAndLaterStartsKeepTheSetting()
        {
            using (new Boot())
            {
                // These are read before anything is set, so they show what the first start saved:
                // both 1.
                float musicAtStart = PlayerPrefs.GetFloat("MUSIC_VOL");
                float soundAtStart = PlayerPrefs.GetFloat("SOUND_VOL");

                MyGirl.dataMgr.sound.SetMusicVol(0.4f);
                // Calling Init again after 0.4 was saved stands in for a later start, which must
                // keep 0.4 rather than reset it.
                MyGirl.dataMgr.sound.Init();

                Assert.Equal(1f, musicAtStart);
                Assert.Equal(1f, soundAtStart);
                Assert.Equal(0.4f, MyGirl.dataMgr.sound.GetMusicVol());
            }
        }

        // YJUiGameSet's sliders: save the volume, then UpdateVol applies it at once.
        [Fact]
        public void MusicVolumeGoesToTheMusicSourceAndSoundVolumeToButtonAndEffect()
        {
            using (new Boot())
            {
                // Music at 0.25 and sound at 0.5 keep the values apart: bgMusic must get only the
                // music value, while btnSound and normalSound share the sound value.
                MyGirl.dataMgr.sound.SetMusicVol(0.25f);
                MyGirl.dataMgr.sound.SetSoundVol(0.5f);
                MyGirl.sound.UpdateVol();

                Assert.Equal(0.25f, Source("bgMusic").volume);
                Assert.Equal(0.5f, Source("btnSound").volume);
                Assert.Equal(0.5f, Source("normalSound").volume);
            }
        }

        [Fact]
        public void UnsavedVolumePlaysAtFullVolume()
        {
            using (new Boot())
            {
                MyGirl.dataMgr.sound.SetMusicVol(0.3f);
                MyGirl.sound.UpdateVol();
                // With the key deleted, the next UpdateVol must set 1, not keep the 0.3 already on
                // the source.
                PlayerPrefs.DeleteKey("MUSIC_VOL");

                MyGirl.sound.UpdateVol();

                Assert.Equal(1f, Source("bgMusic").volume);
            }
        }

        [Fact]
        public void TemplateMarkersAreFilledInOrder()
        {
            using (new Boot())
            {
                // A surplus argument is ignored; with too few arguments, the later markers stay as
                // written.
                string full = MyGirl.language.GetString("<?> got <?> coins", new List<string> { "Ann", "5", "extra" });
                string short1 = MyGirl.language.GetString("<?> got <?> coins", new List<string> { "Ann" });

                Assert.Equal("Ann got 5 coins", full);
                Assert.Equal("Ann got <?> coins", short1);
            }
        }

        // The chosen story (1 = YKQ, 2 = YJ) selects the table LanguageMgr reads.
        [Fact]
        public void StorySelectsTheLanguageTable()
        {
            using (new Boot())
            {
                // Both tables hold a row with the same scene, page and index, and only the text
                // prefix tells which table answered.
                FillLanguage("ykqLanguageInfo", Row(DataLanguageDef.SCENE_GENERAL, 0, 1, "YKQ <?>"));
                FillLanguage("yjLanguageInfo", Row(DataLanguageDef.SCENE_GENERAL, 0, 1, "YJ <?>"));
                List<string> args = new List<string> { "x" };

                MyGirl.dataMgr.stroy.SaveStroyID(2);
                string yj = MyGirl.language.General(1, args);
                MyGirl.dataMgr.stroy.SaveStroyID(1);
                string ykq = MyGirl.language.General(1, args);
                // Story 0 selects neither table, and the lookup gives an empty string.
                MyGirl.dataMgr.stroy.SaveStroyID(0);
                string none = MyGirl.language.General(1, args);

                Assert.Equal("YJ x", yj);
                Assert.Equal("YKQ x", ykq);
                Assert.Equal("", none);
            }
        }

        [Fact]
        public void HistoryAndSettingScenesIgnoreThePage()
        {
            using (new Boot())
            {
                FillLanguage("yjLanguageInfo",
                    Row((int)DataEnumLocalization.Language.Setting, 0, 1, "setting"),
                    Row(DataLanguageDef.SCENE_STROY, 0, 1, "story"));

                // Both rows sit on page 0 and are asked for on page 9: the Setting row is still
                // found, but the story row is not.
                Assert.Equal("setting", MyGirl.configMgr.language.GetYJLanguage((int)DataEnumLocalization.Language.Setting, 9, 1).language);
                Assert.Null(MyGirl.configMgr.language.GetYJLanguage(DataLanguageDef.SCENE_STROY, 9, 1));
            }
        }
    }
}
