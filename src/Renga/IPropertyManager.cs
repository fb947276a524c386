/*
 * Declares the project-wide COM service, from IProject.PropertyManager, that registers a property
 * GUID with a PropertyDescription and assigns it to an object type GUID.
 */
namespace Renga
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [CompilerGenerated]
    [Guid("58500A91-B7BB-4DFF-BA50-A46F28407954")]
    [TypeIdentifier("426fbee5-41d9-41d5-81eb-23a2826f4be7", "Renga.IPropertyManager")]
    public interface IPropertyManager
    {
        /// <summary>
        /// IsPropertyRegistered lets a caller test a GUID before registering it.
        /// AssignPropertyToType takes the same GUID together with an object type, such as
        /// IModelObject.ObjectType.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RegisterProperty([In] Guid propertyId, [In] PropertyDescription description_);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsPropertyRegistered([In] Guid propertyId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        void AssignPropertyToType([In] Guid propertyId, [In] Guid objectType_);
    }
}
