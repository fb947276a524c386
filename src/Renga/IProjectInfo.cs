/*
 * Declares the project description object reached through IProject.ProjectInfo, which exposes a
 * single Name string that can be read and written.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IProjectInfo")]
    [Guid("0E1F3D79-34B1-47D4-83B5-2DE09BF8B719")]
    public interface IProjectInfo
    {
        [DispId(2)]
        string Name
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // Getter and setter share dispatch ID 2, so both address one COM property, and the
            // value is passed as a BSTR.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
