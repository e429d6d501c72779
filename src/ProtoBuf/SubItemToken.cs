namespace ProtoBuf
{
    /// <summary>
    /// Opaque handle for a nested item. Pass it back unchanged when ending that item.
    /// </summary>
    public struct SubItemToken
    {
        internal readonly int value;
        internal SubItemToken(int value) { this.value = value; }
    }
}
