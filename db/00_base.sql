-- SIC database (PostgreSQL dialect, loaded by stubs/start-db.sh): login-related base tables.
-- usuario: application users; nombre_usuario equals the SQL login (= PostgreSQL role, system_user).
create table usuario (
  nombre_usuario   varchar(30) primary key,
  nombre_completo  varchar(100) not null,
  email            varchar(100),
  telefono         varchar(30),
  cargo            varchar(60),
  vigente          boolean not null default true
);

-- parametros: single row of system parameters, loaded into Obj_Parametros at login (select * from parametros).
create table parametros (
  id                  smallint primary key default 1 check (id = 1),
  email_jefe_compras  varchar(100),
  nombre_sistema      varchar(60) default 'SIC'
);
