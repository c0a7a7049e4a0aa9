/*
 * Declares how a transformation is carried out; CompiledType is its single member.
 */
namespace pelsaria.XRechnungTransformer
{
    public enum TransformMethod
    {
        CompiledType
    }
}
