// Stand-in for the Infragistics.Win embeddable editors (EmbeddableEditorBase, ColorPickerEditor, the editor
// owner settings): editors that a grid column shows its cells with; they keep the value being edited.
using System;

namespace Infragistics.Win
{
    public class DefaultEditorOwnerSettings
    {
        public Type DataType { get; set; }
        public ValueList ValueList { get; set; }
        public string MaskInput { get; set; }
        public string Format { get; set; }
    }

    public class DefaultEditorOwner
    {
        public DefaultEditorOwner(DefaultEditorOwnerSettings settings) { Settings = settings; }
        public DefaultEditorOwnerSettings Settings { get; private set; }
    }

    public abstract class EmbeddableEditorBase
    {
        protected EmbeddableEditorBase() { }
        protected EmbeddableEditorBase(DefaultEditorOwner owner) { }
        /// <summary>The value being edited.</summary>
        public virtual object Value { get; set; }
        public bool IsInEditMode { get; internal set; }
    }

    public class ColorPickerEditor : EmbeddableEditorBase
    {
        public ColorPickerEditor() { }
        public ColorPickerEditor(DefaultEditorOwner owner) : base(owner) { }
    }
}
