-- Schema of the shell's main database on PostgreSQL (plainest form of the tables and columns the
-- code reads). Names are unquoted, so they fold to lower case and match the code's mixed case.
-- The *_Flag / *Sel columns are int 0/1 (the code compares them with 1 and 0 and reads them
-- with Convert.ToBoolean).

-- T-SQL functions the given SQL uses
create or replace function isnull(anyelement, anyelement) returns anyelement
  language sql immutable as 'select coalesce($1, $2)';
create or replace function getDate() returns timestamp
  language sql stable as 'select localtimestamp';

create table base_company_type (
  ID serial primary key,
  name varchar(50) not null,
  module_ID_List varchar(500) not null default ''   -- sys_module IDs, '|'-separated
);

create table CDS_company (
  ID serial primary key,
  name varchar(100) not null,
  type_ID int not null references base_company_type(ID),
  bh int not null default 0,
  sys_Code varchar(20) not null unique,             -- the registration code of the install
  group_Flag int not null default 0,
  group_Guid varchar(32) not null default '',
  can_update_Flag int not null default 0,
  customer_Source_Staff_Flag int not null default 0,
  customer_member_Flag int not null default 0,
  new_goods_private_Flag int not null default 0,
  help_button_show_Flag int not null default 1,
  sale_filter_sex_Flag int not null default 0
);

create table CDS_department (
  ID serial primary key,
  company_ID int not null references CDS_company(ID),
  name varchar(50) not null
);

create table sys_theme (
  ID serial primary key,
  DM varchar(20) not null,
  name varchar(50) not null,
  bh int not null default 0,
  user_select_Flag int not null default 1,
  main_func_backColor int not null default -1,      -- ARGB
  Logo_image bytea,
  main_menu_image bytea,
  main_desk_image bytea
);

create table CDS_staff (
  ID serial primary key,
  company_ID int not null references CDS_company(ID),
  department_ID int not null references CDS_department(ID),
  bh int not null default 0,
  name varchar(50) not null,
  password varchar(50) not null default '',
  supper_Flag int not null default 0,
  theme_ID int references sys_theme(ID),            -- module tiles
  ePT_theme_ID int references sys_theme(ID),        -- platform skin
  photoImage bytea,
  bz varchar(200) not null default '',
  goods_CX_txmSel int not null default 0, goods_CX_txm int not null default 13,
  goods_CX_zdySel int not null default 0, goods_CX_zdy int not null default 6,
  goods_CX_txm_zdySel int not null default 0, goods_CX_txm_zdy int not null default 13,
  goods_CX_hhSel int not null default 0, goods_CX_hh int not null default 8,
  goods_CX_pySel int not null default 1, goods_CX_py int not null default 2,
  goods_CX_wbSel int not null default 0, goods_CX_wb int not null default 2,
  goods_CX_py_wbSel int not null default 0,
  goods_CX_spmcSel int not null default 0, goods_CX_spmc int not null default 2,
  goods_CX_sccjSel int not null default 0, goods_CX_sccj int not null default 2,
  goods_CX_tsmSel int not null default 0,
  goods_dm varchar(20) not null default '拼音'
);

create table sys_base_dict (
  ID serial primary key,
  DM varchar(50) not null,
  name varchar(50) not null default ''
);

create table sys_module (
  ID serial primary key,
  yszd_ID int not null references sys_base_dict(ID),
  bh int not null default 0,
  name_show varchar(20) not null,
  name_full varchar(100) not null default '',
  image_Item bytea,
  file_Ver varchar(20) not null default '',
  frm_Name varchar(50) not null,                    -- tool\<frm_Name>.Dll
  check_Ver_Flag int not null default 1
);

create table sys_theme_module (
  ID serial primary key,
  module_ID int not null references sys_module(ID),
  theme_ID int not null references sys_theme(ID),
  image_TB_big bytea,                               -- tile icon
  image_file_name varchar(50) not null default '',
  image_GN_big bytea                                -- saved as image\<image_file_name>.png
);

create table CDS_staff_limit_module (
  company_ID int not null references CDS_company(ID),
  staff_ID int not null references CDS_staff(ID),
  yszd_ID int not null references sys_base_dict(ID),
  auto_FLag int not null default 0
);

create table CDS_company_Client (
  ID serial primary key,
  company_ID int not null references CDS_company(ID),
  department_ID int references CDS_department(ID),
  name varchar(100) not null default '',
  mac varchar(50) not null default '',
  ip varchar(50) not null default '',
  ipconfig text not null default '',
  login_Ver varchar(20) not null default '',
  DT_use timestamp,
  Guid varchar(32) not null default '',
  Use_Flag int not null default 1,
  Authorize_Flag int not null default 0,
  DT_Authorize timestamp not null default localtimestamp,
  Authorize_Msg_Show_Flag int not null default 1,
  login_use_group_Flag int not null default 0,
  remote_auto_Flag int not null default 0,
  remote_show_Flag int not null default 0,
  loading_wait_value int not null default 100,
  login_topMost_Flag int not null default 0,
  delete_update_Flag int not null default 0,
  delete_tool_Flag int not null default 0,
  delete_tool_Files_Flag int not null default 0,
  delete_tool_Files_List varchar(500) not null default '',
  delete_bin_Flag int not null default 0,
  delete_bin_common_Flag int not null default 0,
  delete_bin_help_Flag int not null default 0,
  delete_bin_remote_Flag int not null default 0
);

create table jcsj_goods_Color (
  ID serial primary key,
  yszd_ID int not null references sys_base_dict(ID),
  select_Flag int not null default 0,
  use_Flag int not null default 1,
  bh int not null default 0
);

create table database_server (
  code varchar(20) primary key,
  soft_ver varchar(20) not null
);
