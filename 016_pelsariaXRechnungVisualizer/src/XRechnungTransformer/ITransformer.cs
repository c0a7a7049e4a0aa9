namespace pelsaria.XRechnungTransformer
{
    /// <summary>
    /// A transformer turns one kind of XRechnung into one output type; the visualizer finds its
    /// transformers by this interface.
    /// </summary>
    public interface ITransformer
    {
        ContentType ContentType { get; }
        TransformMethod Method { get; }
        OutputType Output { get; }

        /// <summary>
        /// Transforms context.SrcFile and sets context.Result to the written file.
        /// </summary>
        void Transform(TransformContext context);
    }
}
