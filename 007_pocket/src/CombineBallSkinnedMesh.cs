/*
 * Merges several skinned meshes into one SkinnedMeshRenderer added to a new owner, and measures a
 * mesh's bounds size scaled by world scale. Combine walks the renderers once. For each one it
 * shifts the bone weights by a running bone offset, appends that renderer's bones plus its own
 * transform to one merged bone list, and queues its mesh with a matrix into the owner's space.
 * Each source renderer is disabled and destroyed as it is processed. Bindposes are then built from
 * the merged bone list, and the combined mesh, bones, weights and bindposes go onto the new
 * renderer.
 */
using UnityEngine;
using System.Collections.Generic;


public static class CombineBallSkinnedMesh
{
    /// <summary>
    /// Working buffers shared by every call; Reset empties them at the start and end of Combine, so
    /// nothing carries over between calls.
    /// </summary>
    static List<Transform> _bones = new List<Transform>();
    static List<BoneWeight> _boneWeights = new List<BoneWeight>();
    static List<CombineInstance> _combineInstances = new List<CombineInstance>();
    static List<Texture2D> _textures = new List<Texture2D>();
    static List<SkinnedMeshRenderer> _smRenderers = null;

    static void Reset()
    {
        _smRenderers = null;

        _bones.Clear();
        _boneWeights.Clear();
        _combineInstances.Clear();
        _textures.Clear();
    }

    /// <summary>
    /// 合并网格
    /// </summary>
    public static void Combine(GameObject newOwner, List<SkinnedMeshRenderer> skinnedList)
    {
        // A null or empty list returns before Reset, so the owner and the renderers are left
        // untouched.
        if (skinnedList == null || skinnedList.Count == 0)
            return;

        // 必须先重置
        Reset();

        _smRenderers = skinnedList;

        //获取总的网格数
        int totalMeshCount = 0;

        for (int i = 0; i < _smRenderers.Count; i++)
        {
            SkinnedMeshRenderer smR = _smRenderers[i];
            // Every renderer must have a sharedMesh, or this line throws before any renderer has
            // been changed.
            totalMeshCount += smR.sharedMesh.subMeshCount;
        }
        int[] numVerticesPerMesh = new int[totalMeshCount];

        //骨骼的相对偏移数量
        int boneOffset = 0;
        Material newMaterial = null;

        for (int l = 0; l < _smRenderers.Count; l++)
        {
            SkinnedMeshRenderer smR = _smRenderers[l];

            BoneWeight[] boneWeights = smR.sharedMesh.boneWeights;

            // Weights are appended in renderer order, which is also the order the meshes are
            // queued, so the merged weights line up with the combined vertices.
            foreach (BoneWeight bw in boneWeights)
            {
                BoneWeight weight = bw;
                // Indices shift by the slots of all earlier renderers: their bones plus their own
                // transform. Example: after a renderer with 20 bones, boneIndex 3 becomes 24.
                weight.boneIndex0 += boneOffset;
                weight.boneIndex1 += boneOffset;
                weight.boneIndex2 += boneOffset;
                weight.boneIndex3 += boneOffset;
                _boneWeights.Add(weight);
            }

            //获取偏移
            boneOffset += smR.bones.Length + 1;
            foreach (Transform bone in smR.bones)
            {
                // A null bone keeps its slot so later indices stay aligned.
                _bones.Add(bone != null ? bone : smR.transform);
            }

            // The renderer's own transform takes the extra slot counted by the "+1" in the offset,
            // so the next renderer's indices start after it.
            _bones.Add(smR.gameObject.transform);


            if (smR.material.mainTexture != null)
            {
                _textures.Add(smR.GetComponent<Renderer>().material.mainTexture as Texture2D);
            }

            // 把蒙皮放到一个CombineInstance
            CombineInstance combineInstance = new CombineInstance();
            combineInstance.mesh = smR.sharedMesh;
            numVerticesPerMesh[l] = combineInstance.mesh.vertexCount;

            // The instance's matrix takes the source's local space into the new owner's local space.
            combineInstance.transform = newOwner.transform.worldToLocalMatrix * smR.transform.localToWorldMatrix;

            //添加网格实例
            _combineInstances.Add(combineInstance);
            //隐藏原本的网格
            smR.enabled = false;

            // All submeshes are merged into one, so only one material is used; it is the last
            // renderer's material.
            newMaterial = smR.material;

            // Only the SkinnedMeshRenderer component is removed; its GameObject and bone
            // transforms stay, and the bone list still references them.
            GameObject.Destroy(smR);
        }
        List<Matrix4x4> bindposes = new List<Matrix4x4>();
        for (int i = 0; i < _bones.Count; i++)
        {
            Matrix4x4 bindC = new Matrix4x4();
            //Transform对象变换的世界坐标矩阵的逆矩阵
            bindC = _bones[i].worldToLocalMatrix * newOwner.transform.localToWorldMatrix;
            bindposes.Add(bindC);
        }

        #region 设置Mesh

        SkinnedMeshRenderer r = (SkinnedMeshRenderer)newOwner.AddComponent<SkinnedMeshRenderer>();
        r.sharedMesh = new Mesh();

        // mergeSubMeshes=true gives one submesh, and useMatrices=true applies each instance's
        // transform to its vertices.
        r.sharedMesh.CombineMeshes(_combineInstances.ToArray(), true, true);
        r.sharedMaterial = newMaterial;

        r.bones = _bones.ToArray();
        r.sharedMesh.boneWeights = _boneWeights.ToArray();
        // Bindposes must have one entry per element of r.bones; both come from the same _bones
        // list, so their counts match.
        r.sharedMesh.bindposes = bindposes.ToArray();
        r.sharedMesh.RecalculateBounds();

        #endregion

        // Clears the buffers again, so the static lists hold no references to the source renderers
        // or bones after the merge.
        Reset();
    }

    /// <summary>
    /// 获取一个物体的本地尺寸
    /// </summary>
    /// <param name="go">GameObject.</param>
    public static Vector3 GetModelSize(GameObject go)
    {
        // Stays zero when the object has neither a MeshFilter nor a SkinnedMeshRenderer with a
        // mesh.
        Vector3 modelSize = Vector3.zero;
        Mesh goMesh = null;

        if (go.GetComponent<MeshFilter>() != null)
            goMesh = go.GetComponent<MeshFilter>().mesh;

        // When both components exist, the skinned mesh replaces the filter's mesh.
        if (go.GetComponent<SkinnedMeshRenderer>() != null)
            goMesh = go.GetComponent<SkinnedMeshRenderer>().sharedMesh;

        if (goMesh == null)
            return modelSize;

        //获取本地包围盒的尺寸
        Vector3 bSize = goMesh.bounds.size;

        // Uses world (lossy) scale, and rotation is ignored. Example: bounds size (2,1,1) with
        // lossyScale (0.5,2,1) gives (1,2,1).
        Vector3 localScale = go.transform.lossyScale;
        modelSize = new Vector3(bSize.x * localScale.x, bSize.y * localScale.y, bSize.z * localScale.z);

        return modelSize;
    }
}
