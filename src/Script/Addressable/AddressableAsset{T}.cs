/*
 * Loads one asset by address as something a coroutine can yield on. keepWaiting stays true until
 * the operation completes. On success Result holds the asset, onCompleted receives it with this
 * loader, and releaseAction is then set to release the handle. A null result leaves Result as
 * null, releases the handle and calls onError.
 */
using UnityEngine.AddressableAssets;

namespace Script.Addressable
{
    /// <summary>
    /// アドレス指定で単体アセットをロード
    /// </summary>
    public class AddressableAsset<T> : ExAssetBase<T> where T : UnityEngine.Object
    {
        public delegate void OnCompleted(T result, AddressableAsset<T> loadData);

        public delegate void OnError();

        private bool _keepWaiting;
        private T result;

        public override bool keepWaiting => _keepWaiting;

        public override T Result => result;

        public System.Action releaseAction { get; private set; }

        public AddressableAsset(string path, OnCompleted onCompleted = null, OnError onError = null)
        {
            var load = Addressables.LoadAssetAsync<T>(path);
            _keepWaiting = true;

            load.Completed += handle =>
            {
                _keepWaiting = false;

                if (handle.Result != null)
                {
                    result = handle.Result;
                    onCompleted?.Invoke(result, this);
                    // Set after onCompleted returns, so inside that callback releaseAction is
                    // still null.
                    releaseAction = () => Addressables.Release(load);
                    return;
                }

                result = default;
                // A failed operation is released at once, as there is nothing to hand on.
                Addressables.Release(load);
                onError?.Invoke();
            };
        }

        public static AddressableAsset<T> LoadAsync(string path, OnCompleted onCompleted = null, OnError onError = null)
        {
            return new AddressableAsset<T>(path, onCompleted, onError);
        }
    }
}
