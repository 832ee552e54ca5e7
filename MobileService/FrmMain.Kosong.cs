using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using CymeNo.Settings;
using Dapper;
using Dapper.Contrib.Extensions;
using WebSocketSharp;
using System.Net.NetworkInformation;
using MobileService.Model.Context;
using MobileService.Model.Repository;
using MobileService.Model.Entity;
using NLog;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Dynamic;
using Newtonsoft.Json;
using FirebirdSql.Data.FirebirdClient;
using System.Net.Http.Headers;


namespace MobileService
{
    public partial class FrmMain : AxataModernUI.Controls.AxataForm
    {
    }
}
