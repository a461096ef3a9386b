/*
 * Loads all assets for a label as something a coroutine can yield on. keepWaiting stays true until
 * the operation completes. A non-null result goes to onCompleted together with this loader, and
 * releaseAction is then set to release the handle. A null result releases the handle at once and
 * calls onError.
 */
using System.Collections.Generic;
using UnityEngine.AddressableAssets;

namespace Script.Addressable
{
    /// <summary>
    /// ラベル指定で複数アセットをロード
    /// </summary>
    public class AddressableAssets<T> : ExAssetBase<T> where T : UnityEngine.Object
    {
        public delegate void OnCompleted(IList<T> result, AddressableAssets<T> loadData);

        public delegate void OnError();

        private bool _keepWaiting;
        private T result;
        private IList<T> list;

        public override bool keepWaiting => _keepWaiting;

        public override T Result => result;

        public System.Action releaseAction { get; private set; }

        public AddressableAssets(string label, OnCompleted onCompleted = null, OnError onError = null)
        {
            // No per-asset callback is passed; results arrive only through Completed.
            var load = Addressables.LoadAssetsAsync<T>(label, null);
            _keepWaiting = true;

            load.Completed += handle =>
            {
                _keepWaiting = false;

                if (handle.Result != null)
                {
                    onCompleted?.Invoke(handle.Result, this);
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

        public static AddressableAssets<T> LoadAssetsAsync(string label, OnCompleted onCompleted = null, OnError onError = null)
        {
            return new AddressableAssets<T>(label, onCompleted, onError);
        }
    }
}
