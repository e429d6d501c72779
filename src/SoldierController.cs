/*
 * Swaps equipment on a Spine skeleton at runtime. The atlas is loaded into an attachment loader
 * once. changeItem then builds a scaled region attachment for a named atlas region and puts it
 * into a named slot, first at startup and then from on-screen buttons.
 */
using UnityEngine;

using Spine;

public class SoldierController : MonoBehaviour {

	public AtlasAsset atlasAsset;
	private SkeletonRenderer skeletonRenderer;
	private AtlasAttachmentLoader loader;
	private float scaleMultiplier;

	[SpineSlot]
	public string swordSlot;
	[SpineSlot]
	public string sheildSlot;

	void Start () {
		skeletonRenderer = GetComponent<SkeletonRenderer>();
		// This must run before changeItem, which depends on the loader and scaleMultiplier set
		// here.
		initAttachment();
		
		changeItem(swordSlot, "Equipment/sword1");
		changeItem(sheildSlot, "Equipment/shield1");
	}
	
	public void changeItem(string slot, string region)
	{
		RegionAttachment attachment = loader.NewRegionAttachment(null, region, region);
		// Scaling by the skeleton data scale keeps the new image the same size as attachments
		// loaded with the skeleton.
		attachment.Width = attachment.RegionOriginalWidth * scaleMultiplier;
		attachment.Height = attachment.RegionOriginalHeight * scaleMultiplier;
		attachment.SetColor(new Color(1, 1, 1, 1));
		// The offsets depend on Width and Height, so they are recomputed only after both are set.
		attachment.UpdateOffset();
		
		// The slot name must exist in the skeleton, or slotObject is null and the next line
		// throws.
		Slot slotObject = skeletonRenderer.skeleton.FindSlot(slot);
		slotObject.Attachment = attachment;
	}
	
	private void initAttachment()
	{
		// 加载spine的UV贴图 得到Atlas
		Atlas spineAtlas = atlasAsset.GetAtlas();
		
		// AtlasAttachmentLoader负责加载 Attachment(通过region)
		loader = new AtlasAttachmentLoader(new Atlas[] { spineAtlas } );
		 
		scaleMultiplier = skeletonRenderer.skeletonDataAsset.scale;
	}
	
	/// <summary>
	/// Each button puts a different region into the sword or shield slot, replacing what it held.
	/// </summary>
	void OnGUI()
	{
		if(GUI.Button(new Rect(50, 150, 200, 30), "sword1"))
		{
			changeItem(swordSlot, "Equipment/sword1");
		}
		
		if(GUI.Button(new Rect(50, 200, 200, 30), "shield1"))
		{
			changeItem(sheildSlot, "Equipment/shield1");
		}
		
		if(GUI.Button(new Rect(50, 250, 200, 30), "sword4"))
		{
			changeItem(swordSlot, "Equipment/sword4");
		}
		
		if(GUI.Button(new Rect(50, 300, 200, 30), "shield2"))
		{
			changeItem(sheildSlot, "Equipment/shield2");
		}
	}
}
