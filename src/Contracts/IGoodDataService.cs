using ControlledGoods.App.ViewModels;
using System.Collections.Generic;
using ControlledGoods.App.Models;
using ControlledGoods.App.Services;

namespace ControlledGoods.App.Contracts;

/// <summary>
/// Provides methods to retrieve, insert, update and delete Good object instances.
/// </summary>
public interface IGoodDataService
{
    /// <summary>
    /// Asynchronously retrieves a GoodViewModel instance with related records (Product, Keyword, Alias and ImageReference).
    /// </summary>
    /// <param name="id">The Good table primary key.</param>
    /// <returns>A <see cref="GoodViewModel"/> instance.</returns>
    Task<GoodViewModel> GetGoodAsync(int id);

    /// <summary>
    /// Asynchronously retrieves the number of records of goods entries within each regime for tiles. Also retrieves the date/time stamp of the last entry.
    /// </summary>
    /// <returns>A <see cref="GoodTileDataVm"/> instance.</returns>
    Task<GoodTileDataVm?> GetGoodTileDataAsync();

    /// <summary>
    /// Asynchronously retrieves a collection of Good objects with the specified page size and relative position. Also retrieves 
    /// the count of records for use with paging UI elements.
    /// </summary>
    /// <param name="regulationId">The regulation id.</param>
    /// <param name="searchFor">Indicate if a string value or user name is to be searched for.</param>
    /// <param name="columnsToInclude">The fields to include in the search.</param>
    /// <param name="isDeleted">A value indicating whether the good is deleted.</param>
    /// <param name="orderBy">The field to use in the order by clause.</param>
    /// <param name="top">The page size.</param>
    /// <param name="skip">The number of records to skip.</param>
    /// <returns>A Tuple<<see cref="ICollection{GoodGridViewModel}"/>, <see cref="int"/>>.</returns>
    Task<(ICollection<GoodGridViewModel> Goods, int ODataCount)> GetGoodsAsync(
        short? regulationId,
        string searchFor,
        string columnsToInclude,
        bool? isDeleted,
        string orderBy,
        int? top,
        int? skip);

    /// <summary>
    /// Asynchronously deletes a Good instance with the given Good Id. This method sends an HTTP Delete 
    /// request to the back-end.
    /// </summary>
    /// <param name="id">The Good Id.</param>
    /// <returns><see langword="true"/> if the record is deleted; otherwise <see langword="false"/>.</returns>
    Task<bool> DeleteGoodAsync(int id);

    /// <summary>
    /// Adds a Good instance to the database. This method sends an HTTP Post request to the back-end.
    /// </summary>
    /// <param name="good">A GoodViewModel instance.</param>
    /// <returns><see langword="true"/> if the record is inserted; otherwise <see langword="false"/>.</returns>
    Task<bool> AddGoodAsync(GoodViewModel good);

    /// <summary>
    /// Updates a Good instance in the database. This method sends an HTTP Put request to the back-end.
    /// </summary>
    /// <param name="good">A GoodViewModel instance.</param>
    /// <returns><see langword="true"/> if the record is updated; otherwise <see langword="false"/>.</returns>
    Task<bool> UpdateGoodAsync(GoodViewModel good);

    /// <summary>
    /// Asynchronously retrieves the number of goods associated with the given Good id.
    /// </summary>
    /// <param name="parentGoodId">The Parent Good Id.</param>
    /// <returns>System.Task.Int.</returns>
    Task<int> GetChildGoodsCountAsync(int parentGoodId);

    /// <summary>
    /// Asynchronously retrieves a GoodViewModel instance with paged records (Product, Keyword, Alias and ImageReference).
    /// </summary>
    /// <param name="id">The Good identifier.</param>
    /// <returns>The method returns a tuple with two items: a GoodViewModel instance followed by an integer dictionary.</returns>
    Task<(GoodViewModel GoodViewModel, Dictionary<string, int> Counts)> GetGoodWithPagedChildRecordsAsync(
        int id, 
        string productSkip = "0",
        string productTake = "10",
        string keywordSkip = "0",
        string keywordTake = "10",
        string aliasSkip = "0",
        string aliasTake = "10",
        string sourceUrlSkip = "0",
        string sourceUrlTake = "10");

    /// <summary>
    /// Asynchronously attempts to lock a goods item to grant a user exclusive editing for the goods item. Only a single 
    /// user can have a lock on a goods item.
    /// </summary>
    /// <param name="goodId">The goods item id.</param>
    /// <returns>An integer value either 0 - 4 to indicate the type of response.</returns>
    Task<int> LockGoodAsync(int goodId);

    /// <summary>
    /// Asynchronously unlocks a goods item in the database and sets the EditSessionExpirationData property to its default value.
    /// </summary>
    /// <param name="goodId">The goods item id.</param>
    /// <returns><see langword="true"/> if the item is unlocked in the database; otherwise <see langword="false"/>.</returns>
    Task<bool> UnlockGoodAsync(int goodId);

    /// <summary>
    /// Asynchronously checks a good record to determine whether the CMTextReference is unique
    /// </summary>
    /// <param name="good">The good record to check.</param>
    /// <returns><see langword="true"/> if the item is unique; otherwise <see langword="false"/>.</returns>
    Task<bool> IsGoodTextReferenceValidAsync(GoodViewModel good);
}
