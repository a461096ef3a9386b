/*
 * Remembers one local position per GameObject, keyed by the object itself, and hands it back
 * later.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dranonor
{
    /// <summary>
    /// GameObject ごとに Transform の値を記録し、後で取り出す
    /// </summary>
    public class SaveTransformData
    {
        public class PostionData
        {
            public Vector3 localPosition;
        }

        private readonly Dictionary<GameObject, PostionData> _postionDatas = new Dictionary<GameObject, PostionData>();

        public void SetPostionData(GameObject target)
        {
            // Recording again replaces the earlier entry; since Vector3 is a struct, later moves
            // of the object do not change the saved value.
            _postionDatas[target] = new PostionData { localPosition = target.transform.localPosition };
        }

        /// <summary>
        /// 記録が無いときは null
        /// </summary>
        public PostionData GetPostionData(GameObject target)
        {
            _postionDatas.TryGetValue(target, out var data);
            return data;
        }
    }
}
