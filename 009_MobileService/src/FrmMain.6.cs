using CymeNo.WsComponent;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using CymeNo.Settings;
using Dapper;
using Dapper.Contrib.Extensions;
using WebSocketSharp;
using System.Net.NetworkInformation;
using CymeNo.Helpers;
using MobileService.Model.Context;
using MobileService.Model.Repository;
using MobileService.Model.Entity;
using NLog;
using MobileService.Model.Entity.Owin;
using CymeNo.Helpers.CRUD;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Dynamic;
using Newtonsoft.Json;
using FirebirdSql.Data.FirebirdClient;
using System.Net.Http.Headers;


namespace MobileService
{
    public partial class FrmMain : EllevelModernUI.Controls.EllevelForm
    {
    }
}
