/*
 * After a three-second wait, packs four textures into one atlas with 2 pixels of padding and
 * points four groups of skinned meshes at one shared material that uses it. PackTextures returns
 * one rect per texture in input order, as fractions of the atlas, so Rects[0] belongs to FaceTex
 * and Rects[3] to ClothTex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class atlas : MonoBehaviour
{
	public Texture2D FaceTex;
	public Texture2D HairTex;
	public Texture2D SkinTex;
	public Texture2D ClothTex;
	public Texture2D AtlasTex;
	public Material AtlasMaterial;
	public SkinnedMeshRenderer[] FaceMeshs;
	public SkinnedMeshRenderer[] HairMeshs;
	public SkinnedMeshRenderer[] SkinMeshs;
	public SkinnedMeshRenderer[] ClothMeshs;
	public Rect[] Rects;

	public IEnumerator Start ()
	{
		// 生成するメモリを指定する
		AtlasTex = new Texture2D (2048, 2048);
		yield return new WaitForSeconds (3);
		// PackTextures関数で複数のTextureを1つのTextureにパッキングする
		// 第2引数はパッキングした際のマージンを指定する
		Rects = AtlasTex.PackTextures (new Texture2D[] {
			FaceTex,
			HairTex,
			SkinTex,
			ClothTex
		}, 2);

		AtlasMaterial.mainTexture = AtlasTex;
		ApplyUVAndMaterial (FaceMeshs, Rects [0], AtlasMaterial);
		ApplyUVAndMaterial (HairMeshs, Rects [1], AtlasMaterial);
		ApplyUVAndMaterial (SkinMeshs, Rects [2], AtlasMaterial);
		ApplyUVAndMaterial (ClothMeshs, Rects [3], AtlasMaterial);
	}

	public void ApplyUVAndMaterial (SkinnedMeshRenderer[] meshs, Rect rect, Material atlasMaterial)
	{
		foreach (var mesh in meshs) {
			List<Vector2> uvs = new List<Vector2> ();
			// The mesh is copied first so the remapped UVs apply to this renderer only, not to the
			// shared asset.
			mesh.sharedMesh = Instantiate (mesh.sharedMesh);    // UVを書き込みたいMeshは一度インスタンスする
			mesh.sharedMesh.GetUVs (0, uvs);
			mesh.material = atlasMaterial;
			for (int i = 0; i < uvs.Count; i++) {
				// Each UV is scaled into its texture's rect: with rect x 0.5 and width 0.25, u 0.4
				// becomes 0.6.
				uvs [i] = new Vector2 (uvs [i].x * rect.width + rect.x, uvs [i].y * rect.height + rect.y);
				mesh.sharedMesh.SetUVs (0, uvs);
			}
		}
	}

}
