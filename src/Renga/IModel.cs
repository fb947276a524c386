/*
 * Declares a project's COM model, reached through IProject.Model, whose one method returns the
 * model object collection.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("6321612C-D9B0-409E-B1AC-210D1B3ED3FC")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IModel")]
    public interface IModel
    {
        /// <summary>
        /// Objects in the returned collection are looked up by integer id through GetById, using
        /// ids read from GetIds.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IModelObjectCollection GetObjects();
    }
}
