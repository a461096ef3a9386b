/*
 * Tests for the addressable asset loader: when initialization happens, single and label loads with
 * their success and error callbacks, sprites read from a content folder, and the generated list of
 * resource paths. Each load here is expected to finish inside the call, so callbacks are checked
 * as soon as it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Script.Addressable;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Video;
using Xunit;

namespace Tests
{
    public class AddressableTests : EngineTest
    {
        [Fact]
        public void ExistThrowsUntilInitializeHasRunAndThenFindsKeys()
        {
            // Clearing the private flag through reflection puts the loader back in its
            // uninitialized state, so the test can show that Exist throws.
            typeof(AddressableAsset).GetProperty("IsInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Assert.Throws<Exception>(() => AddressableAsset.Exist("Movie/An/Movie_1"));
            // The coroutine form waits for a callback-form initialization that is still pending.
            typeof(AddressableAsset).GetField("_initializeWait", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            var waiting = AddressableAsset.Initialize();
            // MoveNext returning true means the coroutine is still waiting; it must end only after
            // the callback form below has run.
            Assert.True(waiting.MoveNext());

            bool initialized = false;
            AddressableAsset.Initialize(() => initialized = AddressableAsset.Exist("Movie/An/Movie_1"));
            Assert.True(initialized);
            Assert.False(waiting.MoveNext());
            // The test expects this key, written with a space after the first slash, to be found.
            Assert.True(AddressableAsset.Exist("Movie/ An/Movie_End_3"));
            Assert.False(AddressableAsset.Exist("Movie/An/Movie_End_1"));
        }

        [Fact]
        public void ALoadGivesTheAssetAndAMissingKeyOrAnotherTypeReachesOnError()
        {
            AudioClip loaded = null;
            var load = AddressableAsset<AudioClip>.LoadAsync("Audio/BGM/BGM2", (clip, data) => loaded = clip);
            Assert.False(load.keepWaiting);
            Assert.Equal("Audio/BGM/BGM2", loaded.name);
            Assert.Same(loaded, load.Result);
            Assert.NotNull(load.releaseAction);

            int errors = 0;
            var missing = AddressableAsset<VideoClip>.LoadAsync("Movie/An/Movie_9", (clip, data) => errors += 10, () => errors++);
            AddressableAsset<AudioClip>.LoadAsync("Movie/An/Movie_1", (clip, data) => errors += 10, () => errors++);
            // Each failure runs only its error callback, once; a success callback would add 10, so
            // a total of 2 shows that neither ran.
            Assert.Equal(2, errors);
            Assert.Null(missing.Result);
            Assert.False(missing.keepWaiting);
        }

        [Fact]
        public void ALabelLoadsEveryAssetOfItsFolder()
        {
            string[] names = null;
            bool failed = false;
            var load = AddressableAssets<VideoClip>.LoadAssetsAsync("Movie/Ka", (list, data) => names = list.Select(v => v.name).ToArray());
            // A label with no assets under it reaches the error callback.
            AddressableAssets<VideoClip>.LoadAssetsAsync("Movie/Xx", null, () => failed = true);

            Assert.Equal(new[] { "Movie/Ka/Movie_1", "Movie/Ka/Movie_2", "Movie/Ka/Movie_3", "Movie/Ka/Movie_4", "Movie/Ka/Movie_5", "Movie/Ka/Movie_End_3" }, names);
            // The list arrives only through the callback; the handle's Result stays null.
            Assert.Null(load.Result);
            Assert.True(failed);
        }

        [Fact]
        public void LoadMultipleSpriteHandsOnTheSpritesOfAnImage()
        {
            var content = Path.Combine(DataPath, "Addressable");
            Directory.CreateDirectory(Path.Combine(content, "Image"));
            // An empty file is enough here, since the test only expects exactly one sprite named
            // after the key.
            File.WriteAllBytes(Path.Combine(content, "Image", "Sheet.png"), new byte[0]);
            var original = Addressables.ContentPath;
            IList<Sprite> sprites = null;
            try
            {
                Addressables.ContentPath = content;
                AddressableAsset.LoadMultipleSprite("Image/Sheet", result => sprites = result);
            }
            finally
            {
                // ContentPath is static, so it is restored even if the load throws, and other
                // tests keep the original folder.
                Addressables.ContentPath = original;
            }
            Assert.Equal("Image/Sheet", Assert.Single(sprites).name);
        }

        [Fact]
        public void ResPathPathsListsEveryAssetOnceAndRebuildsAfterNull()
        {
            var paths = ResPath_Paths.Paths;
            Assert.Equal(35, paths.Count);
            Assert.Equal(ResPath.Audio.Bgm._BGM1, paths[0]);
            Assert.Equal(ResPath._resouces, paths[34]);
            Assert.Same(paths, ResPath_Paths.Paths);

            // Setting null drops the cached list, and the next read builds a new one with equal
            // contents.
            ResPath_Paths.Paths = null;
            Assert.NotSame(paths, ResPath_Paths.Paths);
            Assert.Equal(paths, ResPath_Paths.Paths);
        }
    }
}
