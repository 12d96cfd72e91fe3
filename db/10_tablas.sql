-- SIC database: tables (PostgreSQL 15, reached through the SQL Server stand-in in stubs/).
-- Plainest form: only the columns the program reads or writes, plus keys.
create schema if not exists dbo;
create schema if not exists datoscomunes;
set search_path = dbo, public;

create table region (
    cod_region smallint primary key,
    region     varchar(60) not null
);

create table comuna (
    cod_comuna integer primary key,
    comuna     varchar(60) not null unique,
    cod_region smallint references region
);

create table unidad_medida (
    unidad_medida varchar(20) primary key,
    descripcion   varchar(60)
);

-- bulk conversion of a unit: hasta = desde <operando> factor, e.g. GR -> KG: '/' 1000.
-- At most one row per unit; a unit without a row is its own bulk unit (KG, LT, UNIDAD).
create table conversion (
    unidad_medida     varchar(20) unique references unidad_medida,
    uni_unidad_medida varchar(20) references unidad_medida,
    operando          varchar(1) not null check (operando in ('*', '/')),
    factor            numeric(12,4) not null,
    primary key (unidad_medida, uni_unidad_medida)
);

create table empresa (
    cod_empresa             numeric(10,0) primary key,
    nombre_fantasia         varchar(100) not null unique,
    razon_social            varchar(150),
    rut                     integer,
    dv                      varchar(1),
    giro                    varchar(150),
    facturadora_electronica boolean not null default false,
    logo                    bytea,
    vigente                 boolean not null default true
);

create table direccion (
    cod_direccion smallint primary key,
    cod_empresa   numeric(10,0) not null references empresa,
    direccion     varchar(150) not null,
    cod_comuna    integer references comuna,
    ciudad        varchar(60),
    telefono1     varchar(30),
    telefono2     varchar(30),
    fax           varchar(30),
    contacto      varchar(100),
    email         varchar(100),
    casilla       varchar(30),
    referencia    varchar(150),
    horario       varchar(100),
    gps           varchar(60),
    sucursal_sii  boolean not null default false,
    casa_matriz   boolean not null default false,
    gsc           boolean not null default false,
    vigente       boolean not null default true,
    unique (cod_empresa, direccion)
);

create table proveedor (
    cod_proveedor   numeric(10,0) primary key,
    razon_social    varchar(150),
    nombre_fantasia varchar(100) not null,
    rut             integer,
    dv              varchar(1),
    direccion       varchar(150),
    comuna          varchar(60),
    ciudad          varchar(60),
    contacto        varchar(100),
    email           varchar(100),
    telefono1       varchar(30),
    telefono2       varchar(30),
    fax             varchar(30),
    nombre_deposito varchar(150),   -- a quien se deposita, su RUT y cuenta (getCuentaBancaria)
    rut_deposito    varchar(12),
    cuenta_bancaria varchar(30),
    banco           varchar(60),
    email_facturacion   varchar(100),
    dias_credito        smallint,
    monto_credito       integer,
    productos_servicios varchar(300),
    vigente         boolean not null default true,
    unique (rut)
);

create table direccion_alternativa (
    cod_direccion numeric(10,0) primary key,
    cod_proveedor numeric(10,0) not null references proveedor,
    direccion     varchar(150) not null,
    codigo_postal varchar(20),
    casilla       varchar(30),
    comuna        varchar(60),
    ciudad        varchar(60),
    telefono1     varchar(30),
    telefono2     varchar(30),
    fax           varchar(30),
    contacto      varchar(100),
    email         varchar(100),
    vigente       boolean not null default true
);

create table material (
    cod_material  numeric(10,0) primary key,
    nombre        varchar(100) not null,
    descripcion   varchar(150),
    sinonimo1     varchar(100),
    sinonimo2     varchar(100),
    clasificacion varchar(60),
    alimento      boolean not null default true,
    impuesto      numeric(5,2) not null default 0,
    vigente       boolean not null default true
);

create table derivado (
    cod_derivado  numeric(10,0) primary key,
    cod_material  numeric(10,0) not null references material,
    nombre        varchar(100) not null,
    descripcion   varchar(150),
    sinonimo1     varchar(100),
    sinonimo2     varchar(100),
    clasificacion varchar(60),
    impuesto      numeric(5,2) not null default 0,
    vigente       boolean not null default true
);

-- producto = the format that is bought ("Código Formato")
create table producto (
    cod_producto  numeric(10,0) primary key,
    cod_material  numeric(10,0) not null references material,
    cod_derivado  numeric(10,0) references derivado,
    producto      varchar(150) not null,
    descripcion   varchar(150),
    sinonimo1     varchar(100),
    sinonimo2     varchar(100),
    tamano        numeric(12,3) not null,
    unidad_medida varchar(20) not null references unidad_medida,
    tipo_producto varchar(60),
    peso_bruto    numeric(12,3),
    impuesto      numeric(5,2) not null default 0,   -- additional tax rate, percent
    cod_cookchill varchar(30),
    alimenticio   boolean not null default true,
    vigente       boolean not null default true
);

create table ofrece (
    cod_proveedor     numeric(10,0) references proveedor,
    cod_producto      numeric(10,0) references producto,
    marca             varchar(150),
    precio            numeric(14,2),
    embalaje          varchar(30),
    unidades_embalaje integer,
    vigente           boolean not null default true,
    primary key (cod_proveedor, cod_producto)
);

create table orden_compra (
    cod_orden              numeric(10,0) primary key,
    cod_direccion          smallint not null references direccion,
    cod_proveedor          numeric(10,0) references proveedor,   -- null: unregistered supplier
    rut_proveedor          integer,
    dv_proveedor           varchar(1),
    razon_social_proveedor varchar(150),
    direccion_proveedor    varchar(150),
    fecha_compra           timestamp not null default now(),
    fecha_pago             timestamp,
    fecha_entrega          timestamp,
    nombre_fecha_entrega   varchar(30),
    subtotal               bigint not null default 0,
    impuesto               integer not null default 0,
    iva                    bigint not null default 0,
    total                  bigint not null default 0,
    observacion            varchar(200),
    observacion_interna    varchar(200),
    anulada                boolean not null default false,
    impresa                boolean not null default false,
    nombre_usuario         varchar(30) not null default session_user   -- "Generada por"
);

create table detalle_pedido (
    cod_orden         numeric(10,0) references orden_compra,
    linea             smallint,
    cod_producto      numeric(10,0) not null references producto,
    marca             varchar(150),
    cantidad          numeric(14,3) not null,
    precio_unitario   numeric(14,2) not null,
    total_unitario    numeric(16,2) not null,
    embalaje          varchar(30),
    unidades_embalaje integer,
    precio_granel     numeric(14,2),
    cantidad_granel   numeric(14,3),
    primary key (cod_orden, linea)
);

create table aprobada (
    cod_orden        numeric(10,0) primary key references orden_compra,
    nombre_usuario   varchar(30) not null default session_user,
    fecha_aprobacion timestamp not null default now(),
    observacion      varchar(200)
);

-- monthly purchase limit of a user (SQL login) at an address
create table autorizado (
    nombre_usuario   varchar(30),
    cod_direccion    smallint references direccion,
    monto_autorizado integer not null,
    primary key (nombre_usuario, cod_direccion)
);

create table bodega (
    cod_bodega    numeric(10,0) primary key,
    cod_direccion smallint not null references direccion,
    descripcion   varchar(100) not null unique,
    vigente       boolean not null default true
);

create table autorizado_bodega (
    cod_bodega     numeric(10,0) references bodega,
    nombre_usuario varchar(30),
    primary key (cod_bodega, nombre_usuario)
);

-- goods receipts ("ingresos de bodega"; Entrega in the code)
create table entrega (
    cod_entrega numeric(10,0) primary key,
    cod_orden   numeric(10,0) references orden_compra,
    cod_bodega  numeric(10,0) not null references bodega,
    fecha       timestamp not null default now(),
    anulada     boolean not null default false,
    numero_guia    integer,
    numero_factura integer,
    tipo_documento smallint,
    observacion    varchar(200),
    motivo         varchar(150),
    cod_proveedor  numeric(10,0) references proveedor,
    rut_proveedor  integer,
    dv_proveedor   varchar(1),
    nombre_usuario varchar(30) not null default session_user   -- "Recibido Por"
);

-- a line; with traceability (incl_trazabilidad) it also keeps the reception checks of the lot
create table detalle_entrega (
    cod_entrega  numeric(10,0) references entrega,
    cod_producto numeric(10,0) references producto,
    marca        varchar(150),
    cantidad     numeric(14,3) not null,
    incl_trazabilidad boolean not null default false,
    cod_rotulacion    numeric(10,0),
    fecha_recepcion   timestamp,
    fecha_vencimiento timestamp,
    numero_lote       varchar(30),
    peso_neto         numeric(14,3),
    rotulo            boolean,
    envase            boolean,
    especificaciones_tecnicas boolean,
    condiciones_transporte    boolean,
    ph                   numeric(5,2),
    temperatura_producto numeric(6,2),
    temperatura_vehiculo numeric(6,2),
    nombre_chofer        varchar(100),
    patente              varchar(10),
    observacion          varchar(200),
    estado_aceptacion    varchar(30),
    cantidad_muestreada  numeric(14,3),
    medida_muestra       varchar(20),
    evaluacion           numeric(5,2),
    verificacion         boolean,
    primary key (cod_entrega, cod_producto)
);

-- an approved receipt is locked; deleting its row unlocks it (BD_Entrega.desbloquearEntrega)
create table aprobada_entrega (
    cod_entrega      numeric(10,0) primary key references entrega,
    nombre_usuario   varchar(30) not null default session_user,
    fecha_aprobacion timestamp not null default now()
);

-- warehouse issues ("egresos"; Despacho in the code)
create table despacho (
    cod_despacho      numeric(10,0) primary key,
    cod_bodega        numeric(10,0) not null references bodega,
    fecha_egreso      timestamp not null default now(),
    cantidad_guias    smallint,
    observacion       varchar(200),
    anulado           boolean not null default false,
    nombre_usuario    varchar(30) not null default session_user,   -- "Solicitado Por"
    proceso           varchar(100),
    ruta              varchar(100),
    rut_destino       varchar(12),
    destino           varchar(150),
    direccion_destino varchar(150),
    comuna_destino    varchar(60),
    chofer            varchar(100),
    rut_chofer        varchar(12),
    patente           varchar(10),
    motivo            varchar(150),
    fecha_desde       timestamp,
    fecha_hasta       timestamp,
    fecha_solicitud   timestamp,
    fecha_entrega     timestamp
);

create table detalle_despacho (
    cod_despacho numeric(10,0) references despacho,
    linea        smallint,
    cod_producto numeric(10,0) not null references producto,
    marca        varchar(150),
    cantidad     numeric(14,3) not null,
    primary key (cod_despacho, linea)
);

create table aprobado_despacho (
    cod_despacho     numeric(10,0) primary key references despacho,
    nombre_usuario   varchar(30) not null default session_user,
    fecha_aprobacion timestamp not null default now()
);

-- stock per warehouse, product and month: cantidad = balance carried from the previous month
create table inventario (
    cod_bodega      numeric(10,0) references bodega,
    cod_producto    numeric(10,0) references producto,
    mes             smallint,
    anio            smallint,
    cantidad        numeric(14,3) not null default 0,
    ingreso         numeric(14,3) not null default 0,
    egreso          numeric(14,3) not null default 0,
    precio_unitario numeric(14,2),
    fecha           timestamp not null default now(),
    primary key (cod_bodega, cod_producto, mes, anio)
);

-- tax documents, only as far as BD_Proveedor.getRazonSocial reads them (name of a RUT)
create table factura (
    cod_factura            numeric(10,0) primary key,
    cod_orden              numeric(10,0) references orden_compra,
    cod_proveedor          numeric(10,0) references proveedor,
    rut_proveedor          integer,
    dv_proveedor           varchar(1),
    razon_social_proveedor varchar(150),
    fecha_recepcion        timestamp
);

create table boleta_honorarios (
    cod_boleta             numeric(10,0) primary key,
    rut_proveedor          integer,
    dv_proveedor           varchar(1),
    razon_social_proveedor varchar(150),
    fecha_recepcion        timestamp
);

create table nota_credito_debito (
    cod_nota               numeric(10,0) primary key,
    rut_proveedor          integer,
    dv_proveedor           varchar(1),
    razon_social_proveedor varchar(150),
    fecha_recepcion        timestamp
);

create table otros_documentos (
    cod_documento          numeric(10,0) primary key,
    rut_proveedor          integer,
    dv_proveedor           varchar(1),
    razon_social_proveedor varchar(150),
    fecha_recepcion        timestamp
);

-- where paper documents are filed: shelves at an address, and containers (binders) on a shelf for one month
create table estante (
    cod_estante   numeric(10,0) primary key,
    cod_direccion smallint not null references direccion,
    descripcion   varchar(100) not null unique,
    vigente       boolean not null default true
);

create table contenedor (
    cod_contenedor numeric(10,0) primary key,
    cod_estante    numeric(10,0) not null references estante,
    descripcion    varchar(100) not null,
    mes            smallint,
    anio           smallint,
    vigente        boolean not null default true,
    unique (cod_estante, descripcion)
);

-- audit log: what each user changed
create table registro (
    cod_registro     serial primary key,
    nombre_usuario   varchar(30) not null default session_user,
    fecha_registro   timestamp not null default now(),
    seccion_afectada varchar(60) not null,
    accion_realizada varchar(150) not null,
    valor_original   varchar(300),
    valor_nuevo      varchar(300)
);

-- what a user may do beyond the usual (permiso 9: every warehouse, SICHelper.PermisosUsuario)
create table permiso (
    cod_permiso smallint primary key,
    descripcion varchar(100) not null
);

create table permiso_usuario (
    nombre_usuario varchar(30),
    cod_permiso    smallint references permiso,
    primary key (nombre_usuario, cod_permiso)
);

-- clients (the companies' customers) and their branches
create table cliente (
    cod_cliente  numeric(10,0) primary key,
    rut          integer unique,
    dv           varchar(1),
    razon_social varchar(150) not null,
    giro         varchar(150),
    vigente      boolean not null default true
);

create table sucursal_cliente (
    cod_sucursal numeric(10,0) primary key,
    cod_cliente  numeric(10,0) not null references cliente,
    sucursal     varchar(100) not null,
    direccion    varchar(150),
    comuna       varchar(60),
    ciudad       varchar(60),
    telefono     varchar(30),
    contacto     varchar(100),
    vigente      boolean not null default true
);

-- DatosComunes.dbo.* (the shared database) lives in schema datoscomunes
create table datoscomunes.contribuyente_electronico (
    rut               integer primary key,
    dv                varchar(1) not null,
    razon_social      varchar(150),
    email_intercambio varchar(100)
);
