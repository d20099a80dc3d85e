/*
 * Serves entity lists from a cache. When the cache has nothing or a reload is requested, it loads
 * them from the server page by page and saves the fresh list back to the cache. Results come
 * wrapped with a success flag, and the caller chooses whether failures throw or come back as error
 * results. A static helper builds the user and team picker sections by calling GetAll
 * synchronously through the shared service instance. It puts the current user first and adds teams
 * only when record permissions are on or unknown.
 */
using NorvoNo.BL;
using NorvoNo.BL.Contracts;
using NorvoNo.Glider;
using NorvoNo.Presentation;
using NorvoNo.SAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;

namespace NorvoNo
{
    public class DataRing
    {
        private IDataCache dataCache;

        public DataRing(IDataCache dataCache)
        {
            this.dataCache = dataCache;
        }

        /// <summary>
        /// Returns the cached list unless it is null or loadFromServer is set; an empty cached list
        /// still counts as cached.
        /// </summary>
        public async Task<DataRingResult<List<T>>> GetAll<T>(bool throwErrorAsException = false, bool loadFromServer = false) where T : class, IEntityId, new()
        {
            var modelItems = dataCache.GetItems<T>();

            //Return cache
            if (modelItems != null && !loadFromServer)
            {
                return new DataRingResult<List<T>> { Success = true, Data = modelItems };
            }

            //Get new data
            try
            {
                // The key is read once, before the background task, so every page request uses the
                // same key.
                var userApiKey = AlrivanServices.UserSettings.ApiKey;
                var recordList = await Task.Run(() =>
                {
                    var list = new List<T>();
                    // Pages hold up to 1000 rows, and the total count is requested only on the
                    // first call.
                    var parameters = new APICollectionParameters { Skip = 0, Top = 1000, CountTotal = true };
                    var count = 0;
                    var headers = new APIResponseHeaders();

                    // Example: with TotalCount 2300 reported, pages of 1000, 1000 and 300 arrive;
                    // after the third, list.Count reaches 2300 and the loop ends. A null or empty
                    // page, or a response that leaves TotalCount null, also ends it.
                    while (true)
                    {
                        var response = API.GetRecordList<T>(userApiKey, parameters, headers) as List<T>;
                        if (response == null || response.Count == 0)
                        {
                            break;
                        }

                        parameters.CountTotal = false;
                        if (headers.TotalCount != null)
                        {
                            count = headers.TotalCount.Value;
                        }

                        // Skip moves by the rows actually received, so a short page does not skip
                        // records.
                        parameters.Skip += response.Count;
                        list.AddRange(response);

                        if (list.Count >= count || headers.TotalCount == null)
                        {
                            break;
                        }
                    }

                    return list;
                });

                

                // Only a successful load replaces the cached items; a failed load returns without
                // touching the cache.
                dataCache.SaveItems(recordList);
                return new DataRingResult<List<T>> { Success = true, Data = recordList };
            }
            catch (AlrivanWebException ex)
            {
                if (throwErrorAsException)
                {
                    throw;
                }
                return new DataRingResult<List<T>> { Success = false, ErrorMessage = ex.Message };
            }
            catch (Exception)
            {
                if (throwErrorAsException)
                {
                    throw;
                }
                return new DataRingResult<List<T>> { Success = false };
            }
        }

        public void InvalidateCache()
        {
            dataCache.InvalidateAll();
        }

        /// <summary>
        /// Blocks the calling thread until the loads finish. Running GetAll inside Task.Run keeps
        /// its awaits off the caller's synchronization context, so waiting on the result here does
        /// not deadlock on that context.
        /// </summary>
        public static List<ItemsHolder> CreateUserOrTeamDataRingListDataSourceFactory()
        {
            var itemsHolders = new List<ItemsHolder>();
            var users = new List<UserLite>();
            List<TeamLite> teams = null;

            // Passing true makes load errors leave this method as exceptions.
            var userResult = Task.Run(() => AlrivanServices.DataRing.GetAll<UserLite>(true)).GetAwaiter().GetResult();
            if (userResult.Success)
            {
                users = userResult.Data.ToActiveUsers().ToList();

                // The current user is moved to the front and shown with the localized Me alias.
                var currentUser = users.FirstOrDefault(x => x.USER_ID == AlrivanServices.UserSettings.User.USER_ID);
                if (currentUser != null)
                {
                    users.Remove(currentUser);
                    currentUser.RenderWithAlias = LocalizationExtensions.ToLocalized(ResourceName.Me);
                    users.Insert(0, currentUser);
                }
            }

            itemsHolders.Add(new ItemsHolder(LocalizationExtensions.ToLocalized(ResourceName.Users), users.Select(x => new KeyValuePair<UserOrTeamId, string>(new UserOrTeamId(x.USER_ID, null, x.NAME), x.ToString())).ToList()));

            // Teams are added when RECORD_PERMISSIONS_ENABLED is true, or when the account info or
            // its permissions are missing.
            if (AuthorizationService.AccountInfo?.PERMISSIONS?.RECORD_PERMISSIONS_ENABLED ?? true)
            {
                var teamResult = Task.Run(() => AlrivanServices.DataRing.GetAll<TeamLite>(true)).GetAwaiter().GetResult();
                if (teamResult.Success)
                {
                    teams = teamResult.Data.OrderBy(x => x.TEAM_NAME).ToList();
                }

                itemsHolders.Add(new ItemsHolder(LocalizationExtensions.ToLocalized(ResourceName.Teams), teams.Select(x => new KeyValuePair<UserOrTeamId, string>(new UserOrTeamId(null, x.TEAM_ID, x.TEAM_NAME), x.TEAM_NAME)).ToList()));
            }

            return itemsHolders;
        }
    }
}
