/*
 * Wraps either a single Result or a Results list; the constructor starts Results as an empty list
 * rather than null.
 */
using System.Collections.Generic;

namespace MobileService.Model.Entity
{
	public class WebApiResponse<T>
	{

        public WebApiResponse()
        {
            Results = new List<T>();
        }


		public T Result { get; set; }
        public List<T> Results { get; set; }


	}
}
