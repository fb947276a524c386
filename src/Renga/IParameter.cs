/*
 * Declares a read-only COM parameter of a model object. ValueType reports its kind, HasValue
 * whether it is set, and separate getters exist for bool, int, double and string values.
 * Parameters come from IParameterContainer.Get with a parameter GUID.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IParameter")]
    [Guid("094116C5-005E-4BDE-A147-E16BD5807364")]
    public interface IParameter
    {
        /// <summary>
        /// Lets a caller choose the typed getter that matches the kind of value the parameter
        /// holds.
        /// </summary>
        [DispId(1)]
        ParameterValueType ValueType
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool GetBoolValue();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        int GetIntValue();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        double GetDoubleValue();

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringValue();

        /// <summary>
        /// No setters are declared, so parameter values are only read through this interface.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool HasValue();
    }
}
