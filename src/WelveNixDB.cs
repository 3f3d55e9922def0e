using WelveNix.DBModel.Area;
using WelveNix.DBModel.Employee;
using WelveNix.DBModel.Inspection;
using WelveNix.DBModel.Logs;
using WelveNix.DBModel.Msg;
using WelveNix.DBModel.Organize;
using WelveNix.DBModel.Record;
using WelveNix.DBModel.Repair;
using WelveNix.DBModel.Settings;
using WelveNix.DBModel.Tips;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace WelveNix.DBModel
{
    /// <summary>
    /// Entity Framework context; every DbSet property name must equal its entity type name because
    /// BaseDB looks sets up by that name.
    /// </summary>
    public class WelveNixDB : DbContext
    {
        /// <summary>
        /// Reads the connection string named WelveNixDB from the application config; startup fails
        /// if it is absent.
        /// </summary>
        public WelveNixDB()
            : base("name=WelveNixDB")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Add(new DecimalPrecisionAttributeConvention());
        }
         #region DbSet属性
        /// <summary>
        /// 获取或设置 城市信息表
        /// </summary>
        public virtual DbSet<CityInfo>  CityInfo  { get; set; }

        /// <summary>
        /// 获取或设置 用户角色表
        /// </summary>
        public virtual DbSet<ConsumerRole>  ConsumerRole  { get; set; }

        /// <summary>
        /// 获取或设置 员工客户端内容更新日志表
        /// </summary>
        public virtual DbSet<ContentUpdateLog>  ContentUpdateLog  { get; set; }

        /// <summary>
        /// 获取或设置 员工地址表
        /// </summary>
        public virtual DbSet<EmployeeAddress>  EmployeeAddress  { get; set; }

        /// <summary>
        /// 获取或设置 员工信息表
        /// </summary>
        public virtual DbSet<EmployeeInfo>  EmployeeInfo  { get; set; }

        /// <summary>
        /// 获取或设置 员工操作日志表
        /// </summary>
        public virtual DbSet<EmployeeLog>  EmployeeLog  { get; set; }

        /// <summary>
        /// 获取或设置 员工角色备注表
        /// </summary>
        public virtual DbSet<EmployeeRole>  EmployeeRole  { get; set; }

        /// <summary>
        /// 获取或设置 员工状态备注表
        /// </summary>
        public virtual DbSet<EmployeeState>  EmployeeState  { get; set; }

        /// <summary>
        /// 获取或设置 OAuth类型表
        /// </summary>
        public virtual DbSet<OAuthType>  OAuthType  { get; set; }

        /// <summary>
        /// 获取或设置 OAuth用户表
        /// </summary>
        public virtual DbSet<OAuthUser>  OAuthUser  { get; set; }

        /// <summary>
        /// 获取或设置 系统权限表
        /// </summary>
        public virtual DbSet<PermissionModule>  PermissionModule  { get; set; }

        /// <summary>
        /// 获取或设置 系统权限操作
        /// </summary>
        public virtual DbSet<PermissionOperate>  PermissionOperate  { get; set; }

        /// <summary>
        /// 获取或设置 角色操作表
        /// </summary>
        public virtual DbSet<PermissionRel_Role_Operate>  PermissionRel_Role_Operate  { get; set; }

        /// <summary>
        /// 获取或设置 性别类型
        /// </summary>
        public virtual DbSet<SexType>  SexType  { get; set; }

        /// <summary>
        /// 获取或设置 子账户类型表
        /// </summary>
        public virtual DbSet<SubAccountType>  SubAccountType  { get; set; }

        /// <summary>
        /// 获取或设置 客户端上传登录日志
        /// </summary>
        public virtual DbSet<UploadLog>  UploadLog  { get; set; }

        /// <summary>
        /// 获取或设置 巡检设备表
        /// </summary>
        public virtual DbSet<InspectionInfo>  InspectionInfo  { get; set; }

        /// <summary>
        /// 获取或设置 巡检时间段表
        /// </summary>
        public virtual DbSet<InspectionInterval>  InspectionInterval  { get; set; }

        /// <summary>
        /// 获取或设置 巡检记录表
        /// </summary>
        public virtual DbSet<InspectionLog>  InspectionLog  { get; set; }

        /// <summary>
        /// 获取或设置 巡检类型表
        /// </summary>
        public virtual DbSet<InspectionType>  InspectionType  { get; set; }

        /// <summary>
        /// 获取或设置 邮件发送记录
        /// </summary>
        public virtual DbSet<EmailLog>  EmailLog  { get; set; }

        /// <summary>
        /// 获取或设置 邮件类型
        /// </summary>
        public virtual DbSet<EmailType>  EmailType  { get; set; }

        /// <summary>
        /// 获取或设置 短信发送记录
        /// </summary>
        public virtual DbSet<SMSLog>  SMSLog  { get; set; }

        /// <summary>
        /// 获取或设置 短信类型
        /// </summary>
        public virtual DbSet<SMSType>  SMSType  { get; set; }

        /// <summary>
        /// 获取或设置 消息信息表
        /// </summary>
        public virtual DbSet<MsgInfo>  MsgInfo  { get; set; }

        /// <summary>
        /// 获取或设置 消息类型表
        /// </summary>
        public virtual DbSet<MsgType>  MsgType  { get; set; }

        /// <summary>
        /// 获取或设置 设备表
        /// </summary>
        public virtual DbSet<DeviceInfo>  DeviceInfo  { get; set; }

        /// <summary>
        /// 获取或设置 客户信息表
        /// </summary>
        public virtual DbSet<OrganizeInfo>  OrganizeInfo  { get; set; }

        /// <summary>
        /// 获取或设置 客户状态表
        /// </summary>
        public virtual DbSet<OrganizeState>  OrganizeState  { get; set; }

        /// <summary>
        /// 获取或设置 客户类型表
        /// </summary>
        public virtual DbSet<OrganizeType>  OrganizeType  { get; set; }

        /// <summary>
        /// 获取或设置 审核状态表
        /// 用于公司添加人员充值金额，金额充值申请，金额退款申请
        /// </summary>
        public virtual DbSet<AuditState>  AuditState  { get; set; }

        /// <summary>
        /// 获取或设置 费用记录表
        /// </summary>
        public virtual DbSet<CostRecord>  CostRecord  { get; set; }

        /// <summary>
        /// 获取或设置 费用类型表
        /// </summary>
        public virtual DbSet<CostType>  CostType  { get; set; }

        /// <summary>
        /// 获取或设置 充值余额表
        /// </summary>
        public virtual DbSet<EmployeeBalance>  EmployeeBalance  { get; set; }

        /// <summary>
        /// 获取或设置 充值申请表
        /// </summary>
        public virtual DbSet<RechargeApply>  RechargeApply  { get; set; }

        /// <summary>
        /// 获取或设置 充值记录表
        /// </summary>
        public virtual DbSet<RechargeRecord>  RechargeRecord  { get; set; }

        /// <summary>
        /// 获取或设置 充值类型表
        /// </summary>
        public virtual DbSet<RechargeType>  RechargeType  { get; set; }

        /// <summary>
        /// 获取或设置 企业、公司与设备的关系
        /// </summary>
        public virtual DbSet<Rel_Org_Point>  Rel_Org_Point  { get; set; }

        /// <summary>
        /// Declared like the others so the same name-based lookup can find it.
        /// </summary>
        public virtual DbSet<TempApply> TempApply { get; set; }
        /// <summary>
        /// 获取或设置 黑名单
        /// </summary>
        public virtual DbSet<BlackList>  BlackList  { get; set; }

        /// <summary>
        /// 获取或设置 故障信息表
        /// </summary>
        public virtual DbSet<RepairInfo>  RepairInfo  { get; set; }

        /// <summary>
        /// 获取或设置 维修记录
        /// </summary>
        public virtual DbSet<RepairLog>  RepairLog  { get; set; }

        /// <summary>
        /// 获取或设置 维修日志图片
        /// </summary>
        public virtual DbSet<RepairLogPic>  RepairLogPic  { get; set; }

        /// <summary>
        /// 获取或设置 维修图片
        /// </summary>
        public virtual DbSet<RepairPic>  RepairPic  { get; set; }

        /// <summary>
        /// 获取或设置 故障报警图片
        /// </summary>
        public virtual DbSet<RepairReportPic>  RepairReportPic  { get; set; }

        /// <summary>
        /// 获取或设置 维修表状态
        /// </summary>
        public virtual DbSet<RepairState>  RepairState  { get; set; }

        /// <summary>
        /// 获取或设置 故障类型表
        /// </summary>
        public virtual DbSet<RepairType>  RepairType  { get; set; }

        /// <summary>
        /// 获取或设置 公共设置
        /// </summary>
        public virtual DbSet<CommonSettings>  CommonSettings  { get; set; }

        /// <summary>
        /// 获取或设置 公共设置类型表
        /// </summary>
        public virtual DbSet<CommonSettingsType>  CommonSettingsType  { get; set; }

        /// <summary>
        /// 获取或设置 提示信息表
        /// </summary>
        public virtual DbSet<TipInfo>  TipInfo  { get; set; }


        #endregion


        //自定义方法区域
        /// <summary>
        /// 直接执行原子sql返回值
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static System.Data.DataTable SqlQueryForDataTable(System.Data.Entity.Database db, string sql, System.Data.SqlClient.SqlParameter[] parameters)
        {
            // A separate SqlConnection is opened with the context's connection string, so this
            // query runs outside any transaction the context holds.
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection();
            conn.ConnectionString = db.Connection.ConnectionString;
            // A newly created connection is never open, so this always opens it.
            if (conn.State != System.Data.ConnectionState.Open)
                conn.Open();
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            // A null parameters array throws here; pass an empty array when there are none.
            if (parameters.Length != 0)
                foreach (System.Data.SqlClient.SqlParameter p in parameters)
                    cmd.Parameters.Add(p);

            System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter(cmd);
            System.Data.DataTable dt = new System.Data.DataTable();
            // Fill loads every row into memory before returning; large results are held entirely
            // in the DataTable. The connection is closed even when Fill throws.
            try
            {
                adp.Fill(dt);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// 执行原子sql返回值集合
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static System.Data.DataSet SqlQueryForDataSet(Database db, string sql, System.Data.SqlClient.SqlParameter[] parameters)
        {
            // Same as SqlQueryForDataTable, but returns one DataTable per result set when the SQL
            // yields several.
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection();
            conn.ConnectionString = db.Connection.ConnectionString;
            if (conn.State != System.Data.ConnectionState.Open)
                conn.Open();
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            if (parameters.Length != 0)
                foreach (System.Data.SqlClient.SqlParameter p in parameters)
                    cmd.Parameters.Add(p);

            System.Data.SqlClient.SqlDataAdapter adp = new System.Data.SqlClient.SqlDataAdapter(cmd);
            System.Data.DataSet ds = new System.Data.DataSet();
            // Each SELECT in the batch becomes its own table in the DataSet, in order.
            try
            {
                adp.Fill(ds);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return ds;
}


        
    }
}
