// Stand-in for Unity's Addressables package (UnityEngine.AddressableAssets, UnityEngine.ResourceManagement).
// The catalog is the files under the app's Addressable content folder, each keyed by its path there
// without extension; a label is a folder and stands for every asset under it. Loads finish at once.
// Nothing decodes the files: a video or audio clip is named after its key and, the project's art being
// blank placeholders, has the fixed length PlaceholderLength (5 seconds). An image is one sprite named
// after its key, and its list of sprites holds that one, as nothing here slices a texture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Video;

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public class AsyncOperationHandle<TObject>
    {
        private readonly TaskCompletionSource<TObject> _task = new TaskCompletionSource<TObject>();
        private Action<AsyncOperationHandle<TObject>> _completed;
        private bool _done;

        /// <summary>Null when the operation failed.</summary>
        public TObject Result { get; private set; }
        public Task<TObject> Task => _task.Task;

        /// <summary>Called at once when added to a finished handle.</summary>
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add
            {
                if (_done) value(this);
                else _completed += value;
            }
            remove => _completed -= value;
        }

        internal AsyncOperationHandle<TObject> Complete(TObject result)
        {
            Result = result;
            _done = true;
            _task.SetResult(result);
            _completed?.Invoke(this);
            return this;
        }
    }
}

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator
    {
        IEnumerable<object> Keys { get; }
    }
}

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        internal const float PlaceholderLength = 5f;

        /// <summary>The Addressable content folder, beside the program by default.</summary>
        public static string ContentPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Addressable");

        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        private class Locator : IResourceLocator
        {
            public IEnumerable<object> Keys => Catalog().Keys;
        }

        private static Dictionary<string, string> Catalog()
        {
            if (!Directory.Exists(ContentPath)) return new Dictionary<string, string>();
            return Directory.GetFiles(ContentPath, "*", SearchOption.AllDirectories).ToDictionary(
                f => Path.ChangeExtension(Path.GetRelativePath(ContentPath, f), null).Replace('\\', '/'), f => f);
        }

        public static AsyncOperationHandle<IResourceLocator> InitializeAsync() =>
            new AsyncOperationHandle<IResourceLocator>().Complete(new Locator());

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            Catalog().TryGetValue(key as string ?? "", out var file);
            object loaded = file == null ? null : Load(key.ToString(), file);
            if (loaded is Sprite sprite && typeof(TObject) == typeof(IList<Sprite>)) loaded = new List<Sprite> { sprite };
            return new AsyncOperationHandle<TObject>().Complete(loaded is TObject asset ? asset : default);
        }

        /// <summary>Loads every asset of the type under the label's folder; none gives a failed handle.</summary>
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback)
        {
            var prefix = key.ToString().TrimEnd('/') + "/";
            var assets = Catalog().Where(p => p.Key.StartsWith(prefix)).OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => Load(p.Key, p.Value)).OfType<TObject>().ToList();
            foreach (var asset in assets) callback?.Invoke(asset);
            return new AsyncOperationHandle<IList<TObject>>().Complete(assets.Count > 0 ? assets : null);
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) { }

        private static Object Load(string key, string file)
        {
            if (Loaded.TryGetValue(key, out var asset)) return asset;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".mp4": case ".mov": case ".webm":
                    asset = new VideoClip(key, PlaceholderLength);
                    break;
                case ".wav": case ".ogg": case ".mp3":
                    asset = new AudioClip(key, PlaceholderLength);
                    break;
                case ".png": case ".jpg":
                    asset = new Sprite { name = key };
                    break;
                default:
                    return null;
            }
            return Loaded[key] = asset;
        }
    }
}
