/*
 * Declares one property value of a model object over COM, reached through IPropertyContainer.Get.
 * Type reports which kind of value it holds and HasValue whether it is set. Getter and setter
 * pairs exist for double, string and integer values, but booleans have a getter only. This differs
 * from IParameter, which offers no setters at all.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("8BCCA074-D8D4-4EBB-85FF-E558DB1660ED")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IProperty")]
    public interface IProperty
    {
        /// <summary>
        /// Each setter takes the raw value; the one to call is the one that matches the property's
        /// Type, which is set up when the property is registered through IPropertyManager.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetDoubleValue([In] double value_);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        void SetStringValue([In][MarshalAs(UnmanagedType.BStr)] string value_);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        double GetDoubleValue();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringValue();

        [DispId(5)]
        PropertyType Type
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool HasValue();

        /// <summary>
        /// Read-only here, unlike IProjectInfo.Name.
        /// </summary>
        [DispId(10)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(10)]
            get;
        }

        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetIntegerValue([In] int value_);

        /// <summary>
        /// No SetBooleanValue is declared, so a boolean property can be read through this interface
        /// but not written.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(22)]
        bool GetBooleanValue();

        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int GetIntegerValue();
    }
}
