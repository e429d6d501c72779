/*
 * Shows an item's icon, name, type and description, adds one row for each way to obtain the item,
 * then asks the UI manager to show this panel as a top-layer skin panel. Row widgets are created
 * once and kept in a list. Each InitPanel call refills the first rows with new data and
 * reactivates them, and creates widgets only when there are more entries than before. Disabling
 * the panel hides every row. InitComponent must run before InitPanel, because it finds the child
 * widgets and sets the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemOutputInfoPanel : BasePanel {	

	public static ItemOutputInfoPanel instance;

	private List<ItemOutputSprite> sprites;

	private BaseItemGrid grid;

	private UILabel txt_itemName;

	private UILabel txt_type;

	private UILabel txt_tips;

	private UILabel txt_desc;

	private UILabel txt_output;

	private UIScrollView scrollView;

	/// <summary>
	/// Vertical spacing between rows, in scroll-view units. Half of it is also the offset from the
	/// top to the first row's centre.
	/// </summary>
	private float lineHeight = 90f;

	protected override void InitComponent ()
	{
		base.InitComponent ();

		grid = transform.FindChild("ItemGrid").gameObject.AddComponent<BaseItemGrid>();

		txt_itemName = transform.FindChild( "txt_itemName" ).GetComponent<UILabel>();

		txt_type = transform.FindChild( "txt_type" ).GetComponent<UILabel>();

		txt_tips = transform.FindChild( "txt_tips" ).GetComponent<UILabel>();

		txt_desc = transform.FindChild( "txt_desc" ).GetComponent<UILabel>();

		txt_output = transform.FindChild("txt_output" ).GetComponent<UILabel>();

		scrollView = transform.FindChild( "Scroll View" ).GetComponent<UIScrollView>();

		instance = this;
	}

	void OnEnable()
	{
		scrollView.ResetPosition();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();

		// The null check covers a panel that is disabled before InitPanel has ever created the
		// list.
		for( int i = 0; sprites != null && i < sprites.Count; ++i )
		{
			sprites[i].gameObject.SetActive( false );
		}
	}

	#region 初始化界面信息		
	public void InitPanel( Item item )
	{
		MineUtil.SetSprite(grid.Icon, "atlaes_icon|NewIconAtlas", item.Icon );
		grid.SetOutLine( item.Quality );
		grid.Num.gameObject.SetActive( false );

		txt_itemName.text = item.Name;
		txt_type.text = StringUtil.readClientLanguage( 1015 ) + ItemConst.GetItemTypeName( item.Type );
		txt_desc.text = item.Desc;

		if( sprites == null )
		{
			sprites = new List<ItemOutputSprite>(); 
		}

		
		List<ItemOutputInfo> infos = item.OutputInfo;
		// Unopened sources sink below opened ones. List.Sort is not stable, so the order inside
		// each group may change.
		infos.Sort( sortOutputInfo );
		for( int i = 0; i < infos.Count; ++i )
		{
			if( i < sprites.Count )
			{
				// Data is set before SetActive so that the row's OnEnable, which fires when a
				// hidden row is reactivated, draws the new entry.
				sprites[i].InitSpirte( infos[i] );
				sprites[i].gameObject.SetActive( true );
			}
			else
			{
				GameObject go = ResouceHelper.AddUIWidget( scrollView.gameObject, "ItemOutputSprite", typeof( ItemOutputSprite ) );
				ItemOutputSprite sprite = go.GetComponent<ItemOutputSprite>();
				sprite.InitSpirte( infos[i] );
				// Rows run downward from the top of the scroll panel, 90 apart, with a 20 margin.
				// For a panel height of 400, row 0 sits at 200 - (45 + 0 + 20) = 135 and row 1 at
				// 200 - (45 + 90 + 20) = 45.
				sprite.transform.localPosition = new Vector2( 0f, scrollView.GetComponent<UIPanel>().height / 2 - ( lineHeight / 2 + lineHeight * i + 20 ) );
				sprites.Add( sprite );
			}	
		}
		UIManager.instance.showPanel( PanelName.ItemOutputInfoPanel, PanelType.SkinPanel, PanelLayer.Top, typeof( ItemOutputInfoPanel ) );
	}

	public void InitPanel( int itemTemplateID )
	{
		Item item = new Item( itemTemplateID );
		InitPanel( item );
	}

	/// <summary>
	/// Opened before unopened. Entries with the same open state compare equal.
	/// </summary>
	int sortOutputInfo( ItemOutputInfo info1, ItemOutputInfo info2)
	{
		if( info1.IsOpen() == false && info2.IsOpen() == true )
		{
			// Returning 1 places info1 after info2. The final -1 is reached only when info1 is
			// open and info2 is not.
			return 1;
		}
		else if( info1.IsOpen() == info2.IsOpen() )
		{
			return 0;
		}

		return -1;
    }
    #endregion
}
