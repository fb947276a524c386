/*
 * Declares a host operation object, obtained from IProject.CreateOperation, that exposes the calls
 * Start, Apply and Rollback.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("D4553852-96BA-4F90-A33A-5BC6C4379045")]
    [CompilerGenerated]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IOperation")]
    public interface IOperation
    {
        /// <summary>
        /// Each member is a void call with no arguments, so a failure surfaces only as an exception
        /// from COM interop.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Start();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Apply();

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Rollback();
    }
}
