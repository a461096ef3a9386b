/*
 * Static front for the Addressables system. Initialize(callback) queues the callback and starts
 * initialization. On completion it marks the system ready, replaces the name list with every key
 * of the returned locator as a string, then runs and clears all queued callbacks. The coroutine
 * form lets scenes yield until this is done. Exist requires initialization, and LoadMultipleSprite
 * loads a sprite list by key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;


namespace Script.Addressable
{
    /// <summary>
    /// AddressableAssetClass
    /// 初期化・各種情報取得等
    /// </summary>
    public static class AddressableAsset
    {
        public const string PrefixPath = "Assets/_myProject/Addressable";
        public const string TargetPath = "DLC";

        /// <summary>
        /// Addressable管理されている名前一覧
        /// </summary>
        private static List<string> paths;

        private static bool IsInitialized { get; set; }

        /// <summary>
        /// 初期化待機フラグ
        /// </summary>
        private static bool _initializeWait = false;

        public delegate void OnSpriteLoaded(IList<Sprite> result);

        private static List<System.Action> _onCompActions = new List<System.Action>();
        
        /// <summary>
        /// 初期化:必ず通さなければいけないメソッド
        /// </summary>
        public static void Initialize(System.Action onCompleted)
        {
            _initializeWait = true;
            // If this is called twice before completion, the first operation to finish runs both
            // queued callbacks and the second finds an empty list.
            _onCompActions.Add(onCompleted);

            // A reinitialization keeps the names it had until the new list arrives.
            paths ??= new List<string>();


            // ①Addressableにあるものは基本DLCに入れて取り出す
            AsyncOperationHandle<UnityEngine.AddressableAssets.ResourceLocators.IResourceLocator> operation =
                UnityEngine.AddressableAssets.Addressables.InitializeAsync();
            operation.Completed += handle =>
            {
                IsInitialized = true;

                // ②Addressable管理されている名前一覧
                paths = handle.Result.Keys.Select(v => v.ToString()).ToList();

                foreach (var action in _onCompActions)
                {
                    action();
                }

                // A fresh list means each queued callback runs once only.
                _onCompActions = new List<System.Action>();
            };
            
        }

 
        /// <summary>
        /// Coroutine form: returns at once if already initialized, and waits for a pending one.
        /// </summary>
        public static IEnumerator Initialize()
        {
            // Three cases: already initialized returns at once, a pending start is awaited, and
            // otherwise initialization is started here.
            if (IsInitialized) yield break;
            if (_initializeWait)
            {
                yield return new WaitUntil(() => IsInitialized);
                yield break;
            }

            // The callback clears the wait flag, which ends the WaitWhile below.
            Initialize(() => { _initializeWait = false; });

            yield return new WaitWhile(() => _initializeWait);
        }

        /// <summary>
        /// Addressableアセットに存在するかチェック
        /// </summary>
        public static bool Exist(string path)
        {
            if (IsInitialized == false)
                throw new System.Exception("初期化してください");

            // Spaces are stripped, so "Chara 01" is checked as "Chara01" and only a key without
            // spaces can match.
            string ckFileName = path.Replace(" ", "");
            try
            {
                return paths.Exists(v => v == ckFileName);
            }
            catch (System.InvalidOperationException ex)
            {
                // 見つからないとき 
                Debug.Log(ex.Message);
                Debug.Log("■■ ExAsset::" + ckFileName + "のパスは存在しませんでした ■■■■■■■■■■■■■■■■");
                return false;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error: Exist(" + path + ")", ex);
            }
        }

        /// <summary>
        /// The method returns nothing to await, so the sprites reach the caller only through the
        /// callback. Initialization is not checked here.
        /// </summary>
        public static async void LoadMultipleSprite(string path, OnSpriteLoaded onSpriteLoaded = null)
        {
            var sprites = await Addressables.LoadAssetAsync<IList<Sprite>>(path).Task;
            onSpriteLoaded?.Invoke(sprites);
        }
    }
}
