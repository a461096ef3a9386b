/*
 * Yieldable loader base: a coroutine waits on keepWaiting, then reads the loaded asset from
 * Result.
 */
using UnityEngine;

namespace Script.Addressable
{
    /// <summary>
    /// ロード結果を待機できるアセットの基底
    /// </summary>
    public abstract class ExAssetBase<T> : CustomYieldInstruction where T : UnityEngine.Object
    {
        public abstract T Result { get; }
    }
}
