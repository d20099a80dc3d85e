/*
 * Exposes a view model's entity, untyped or typed.
 */
using System;
using NorvoNo.BL.Contracts;

namespace NorvoNo.ViewModels
{
    public interface IViewModelWithEntity
    {
        object Object { set; get; }
        void MergeChanges();
    }

    public interface IViewModelWithEntity<out TEntity> :
        IViewModelWithEntity
        where TEntity : class, new()
    {
        /// <summary>
        /// Redeclares Object as TEntity; callers through the base interface still see the settable
        /// object version.
        /// </summary>
        TEntity Object { get; }
    }
}
