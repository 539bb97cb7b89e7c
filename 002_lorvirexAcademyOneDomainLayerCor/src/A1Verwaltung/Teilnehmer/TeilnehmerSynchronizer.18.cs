using Azubi.Grafik.Web.BusinessLogic;
using Azubi.Grafik.Web.Common.Enums;
using Azubi.Grafik.Web.Common.Models;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Forum;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.LernVereinbarung.LernenNeu;
using lorvirex.AcademyOne.DomainLayer.Core.ViewModels.Teilnehmer;
using lorvirex.AcademyOne.Forum.Model;
using lorvirex.AcademyOne.Models.Core;
using lorvirex.AcademyOne.Models.Core.Forum;
using lorvirex.AcademyOne.Models.Core.LernVereinbarung.LernenNeu;
using lorvirex.AcademyOne.Models.Core.Repositories;
using lorvirex.AcademyOne.Models.Core.Verwaltung;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Query.SqlExpressions;
using Microsoft.Extensions.Configuration;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Validation;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Web.UI;
using Telerik.Web.UI;

namespace lorvirex.AcademyOne.DomainLayer.Core.A1Verwaltung.Teilnehmer
{
    public partial class TeilnehmerSynchronizer
    {


    }
}
