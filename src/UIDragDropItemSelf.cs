/*
 * Subclasses UIDragDropItem, and its OnDragEnd only calls the base version.
 */
using UnityEngine;

public class UIDragDropItemSelf : UIDragDropItem
{
    protected override void OnDragEnd()
    {
        base.OnDragEnd();
    }
}
