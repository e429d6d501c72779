/*
 * Plain holder for one equipment slot's object, sprites, position and five gem transforms.
 */
using UnityEngine;

class EquipPos
{
    public GameObject go;
    public UISprite outline;
    public UISprite icon;
    public int position;
    public Transform[] gems = new Transform[5];
}
