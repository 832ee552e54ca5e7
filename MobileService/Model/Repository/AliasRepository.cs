/*
 * Wraps a web API for storing product aliases and checking whether an app is registered. Each call
 * builds a relative path with the appId as a query value and sends it to the base URL given at
 * construction through RestSharpHelper. Save, Update and Delete POST the Alias and return the
 * server's integer, or 0 when there is no response or an exception is swallowed. IsRegister sends
 * a GET and turns the reply into a bool.
 */
namespace MobileService.Model.Repository
{
    using System;
    using Helper;
    using MobileService.Model.Entity;

    public class AliasRepository : IAliasRepository
    {
        #region VARIABEL
        /// <summary>
        /// Base URL set once by the constructor and used as the host for every request.
        /// </summary>
        private string _baseUrl;
        #endregion

        #region CONSTRUCTOR
        public AliasRepository(string baseUrl)
        {
            _baseUrl = baseUrl;
        }
        #endregion

        #region INTERFACE IMPLEMENTATION

        public int Save(string appId, Alias obj)
        {
            int result = 0;
            try
            {
                //REST API request
                var path = string.Format("api/product/save_alias?appId={0}", appId);
                var resultRequest = RestSharpHelper<WebApiResponse<int>>.PostRequest(_baseUrl, path, obj);

                //result
                if (resultRequest != null) result = Convert.ToInt32(resultRequest.Result);
                // A positive result is taken as the new key, so a reply of 42 sets obj.Id to 42; 0
                // leaves the Id unchanged.
                if (result > 0) obj.Id = result;
            }
            catch (Exception)
            {
            }
            return result;
        }
        public int Update(string appId, Alias obj)
        {
            // Only Update strips hyphens, so "ab-12-cd" is sent as "ab12cd".
            appId = appId.Replace("-", "");

            int result = 0;
            try
            {
                //REST API request
                var path = string.Format("api/product/update_alias?appId={0}", appId);
                var resultRequest = RestSharpHelper<WebApiResponse<int>>.PostRequest(_baseUrl, path, obj);

                //result
                if (resultRequest != null) result = Convert.ToInt32(resultRequest.Result);
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Same pattern as Update, but appId is sent as given.
        /// </summary>
        public int Delete(string appId, Alias obj)
        {
            int result = 0;
            try
            {
                //REST API request
                var path = string.Format("api/product/delete_alias?appId={0}", appId);
                var resultRequest = RestSharpHelper<WebApiResponse<int>>.PostRequest(_baseUrl, path, obj);

                //result
                if (resultRequest != null) result = Convert.ToInt32(resultRequest.Result);
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// Has no try/catch, so request errors reach the caller; a null Data gives false, and the
        /// string Result goes through Convert.ToBoolean.
        /// </summary>
        public bool IsRegister(string appId)
        {
            bool result = false;

            //REST API request
            var path = string.Format("api/product/is_register?appId={0}", appId);
            var resultRequest = RestSharpHelper<WebApiResponse<string>>.GetRequest(_baseUrl, path);
            var data = resultRequest.Data;

            //result
            if (data != null) result = Convert.ToBoolean(data.Result);

            //result
            return result;
        }
        #endregion
    }
}
