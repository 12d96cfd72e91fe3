-- Electronic tax documents (DTE): company certificates, received envelopes and the answers to them,
-- invoices and notes received as DTE.
set search_path = dbo, public;

-- digital certificate (PFX) of each RUT that signs; the password is kept encrypted (S_Cifrado)
create table certificado_empresa (
    rut_empresa varchar(12) primary key,
    certificado bytea not null,
    contrasena  varchar(200) not null
);

create or replace view getempresascertificados as
select rut_empresa as "Rut Empresa", certificado as "Certificado", contrasena as "Contraseña Certificado"
from certificado_empresa;

-- answers (RespuestaDTE): the ones the program sends (acknowledgements) and the ones received
create table respuesta_dte (
    cod_respuesta     numeric(10,0) primary key,
    recibida          boolean not null default false,
    rut_responde      varchar(12),
    rut_recibe        varchar(12),
    estado            smallint,
    glosa_estado      varchar(256),
    numero_detalles   integer,
    fecha             timestamp not null default now(),
    contacto          varchar(100),
    correo_contacto   varchar(100),
    telefono_contacto varchar(30),
    email_recibe      varchar(100),
    enviada           boolean not null default false,
    respuesta_xml     text
);

-- insert (cod_respuesta null) or update an answer; opcion 'Enviada' only marks it as sent
create or replace function setrespuestadte(
    cod_respuesta numeric default null, recibida boolean default false, rut_responde varchar default null,
    rut_recibe varchar default null, estado smallint default null, glosa_estado varchar default null,
    numero_detalles integer default null, fecha timestamp default null, contacto varchar default null,
    correo_contacto varchar default null, telefono_contacto varchar default null, email_recibe varchar default null,
    enviada boolean default false, respuesta_xml text default null, opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare v_cod numeric(10,0) := cod_respuesta;
begin
    if v_cod is null then
        select coalesce(max(r.cod_respuesta), 0) + 1 into v_cod from dbo.respuesta_dte r;
        insert into dbo.respuesta_dte (cod_respuesta) values (v_cod);
    end if;
    if opcion = 'Enviada' then
        update dbo.respuesta_dte r set enviada = true where r.cod_respuesta = v_cod;
    else
        update dbo.respuesta_dte r set recibida = coalesce(setrespuestadte.recibida, false),
            rut_responde = setrespuestadte.rut_responde, rut_recibe = setrespuestadte.rut_recibe,
            estado = setrespuestadte.estado, glosa_estado = setrespuestadte.glosa_estado,
            numero_detalles = setrespuestadte.numero_detalles, fecha = coalesce(setrespuestadte.fecha, now()),
            contacto = setrespuestadte.contacto, correo_contacto = setrespuestadte.correo_contacto,
            telefono_contacto = setrespuestadte.telefono_contacto, email_recibe = setrespuestadte.email_recibe,
            enviada = coalesce(setrespuestadte.enviada, false), respuesta_xml = setrespuestadte.respuesta_xml
        where r.cod_respuesta = v_cod;
    end if;
    return v_cod;
end $$;

create or replace view getrespuestadteenviada as
select cod_respuesta as "Código Respuesta", rut_responde as "Rut Responde", rut_recibe as "Rut Recibe",
       estado as "Estado", glosa_estado as "Glosa Estado", numero_detalles as "Número Detalles", fecha as "Fecha",
       email_recibe as "Email Recibe", enviada as "Enviada", respuesta_xml as "Respuesta XML"
from respuesta_dte where not recibida;

-- received envelopes (EnvioDTE), one per digest and issuer
create table envio_dte (
    cod_enviodte          numeric(10,0) primary key,
    cod_respuesta         numeric(10,0) references respuesta_dte,
    rut_emisor            varchar(12) not null,
    rut_envia             varchar(12),
    rut_receptor          varchar(12),
    fecha_resolucion_sii  timestamp,
    numero_resolucion_sii integer,
    fecha_envio           timestamp,
    enviodte              text,
    id_envio              varchar(80),
    digest                varchar(100) not null,
    nombre_archivo        varchar(200),
    fecha_carga           timestamp not null default now(),
    unique (digest, rut_emisor)
);

create or replace function setenviodte(
    cod_enviodte numeric default null, cod_respuesta numeric default null, rut_emisor varchar default null,
    rut_envia varchar default null, rut_receptor varchar default null, fecha_resolucion_sii timestamp default null,
    numero_resolucion_sii integer default null, fecha_envio timestamp default null, enviodte text default null,
    id_envio varchar default null, digest varchar default null, nombre_archivo varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare v_cod numeric(10,0);
begin
    select coalesce(max(e.cod_enviodte), 0) + 1 into v_cod from dbo.envio_dte e;
    insert into dbo.envio_dte (cod_enviodte, cod_respuesta, rut_emisor, rut_envia, rut_receptor, fecha_resolucion_sii,
        numero_resolucion_sii, fecha_envio, enviodte, id_envio, digest, nombre_archivo)
    values (v_cod, cod_respuesta, rut_emisor, rut_envia, rut_receptor, fecha_resolucion_sii,
        numero_resolucion_sii, fecha_envio, enviodte, id_envio, digest, nombre_archivo);
    return v_cod;
end $$;

create or replace view getenviodte as
select cod_enviodte as "Código EnvioDTE", cod_respuesta as "Código Respuesta", rut_emisor as "Rut Emisor",
       rut_envia as "Rut Envía", rut_receptor as "Rut Receptor", fecha_envio as "Fecha Envío", id_envio as "ID Envío",
       digest as "Digest", nombre_archivo as "Nombre Archivo", fecha_carga as "Fecha Carga", enviodte as "EnvioDTE"
from envio_dte;

-- invoices and notes received as DTE: header columns the DTE gives, and their lines
alter table factura
    add column cod_enviodte numeric(10,0) references envio_dte, add column cod_empresa numeric(10,0) references empresa,
    add column numero_factura numeric(12,0), add column tipo_dt smallint, add column fecha_factura timestamp,
    add column neto bigint, add column exento bigint, add column iva bigint, add column otros_impuestos bigint,
    add column total bigint, add column dte text, add column recibo_enviado boolean not null default false,
    add unique (rut_proveedor, tipo_dt, numero_factura);
alter table nota_credito_debito
    add column cod_enviodte numeric(10,0) references envio_dte, add column cod_empresa numeric(10,0) references empresa,
    add column numero_nota numeric(12,0), add column tipo_dt smallint, add column fecha_nota timestamp,
    add column neto bigint, add column exento bigint, add column iva bigint, add column otros_impuestos bigint,
    add column total bigint, add column dte text,
    add unique (rut_proveedor, tipo_dt, numero_nota);

create table detalle_factura (
    cod_factura     numeric(10,0) references factura,
    linea           smallint,
    cantidad        numeric(18,6),
    descripcion     varchar(1000),
    precio_unitario numeric(18,6),
    exento          boolean not null default false,
    total           bigint,
    primary key (cod_factura, linea)
);
create table detalle_nota (like detalle_factura);
alter table detalle_nota rename column cod_factura to cod_nota;
alter table detalle_nota add primary key (cod_nota, linea), add foreign key (cod_nota) references nota_credito_debito;

-- header of a received invoice (tabla 'factura') or note ('nota'); the supplier by its RUT, the company by its name
create or replace function setdocumentodte(
    tabla varchar, cod_enviodte numeric, empresa varchar, numero numeric, tipo_dt smallint, fecha timestamp,
    rut_proveedor integer, dv_proveedor varchar, razon_social_proveedor varchar, neto bigint, exento bigint,
    iva bigint, otros_impuestos bigint, total bigint, dte text)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_cod numeric(10,0);
    v_emp numeric(10,0) := (select e.cod_empresa from dbo.empresa e where e.nombre_fantasia = empresa);
    v_prov numeric(10,0) := (select p.cod_proveedor from dbo.proveedor p where p.rut = rut_proveedor);
begin
    if tabla = 'factura' then
        select coalesce(max(f.cod_factura), 0) + 1 into v_cod from dbo.factura f;
        insert into dbo.factura (cod_factura, cod_enviodte, cod_empresa, numero_factura, tipo_dt, fecha_factura, cod_proveedor,
            rut_proveedor, dv_proveedor, razon_social_proveedor, neto, exento, iva, otros_impuestos, total, dte, fecha_recepcion)
        values (v_cod, cod_enviodte, v_emp, numero, tipo_dt, fecha, v_prov, rut_proveedor, dv_proveedor,
            razon_social_proveedor, neto, exento, iva, otros_impuestos, total, dte, now());
    else
        select coalesce(max(n.cod_nota), 0) + 1 into v_cod from dbo.nota_credito_debito n;
        insert into dbo.nota_credito_debito (cod_nota, cod_enviodte, cod_empresa, numero_nota, tipo_dt, fecha_nota,
            rut_proveedor, dv_proveedor, razon_social_proveedor, neto, exento, iva, otros_impuestos, total, dte, fecha_recepcion)
        values (v_cod, cod_enviodte, v_emp, numero, tipo_dt, fecha, rut_proveedor, dv_proveedor,
            razon_social_proveedor, neto, exento, iva, otros_impuestos, total, dte, now());
    end if;
    return v_cod;
end $$;

create or replace function setdetalledocumentodte(
    tabla varchar, codigo numeric, cantidad numeric, descripcion varchar, precio_unitario numeric, exento boolean, total bigint)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if tabla = 'factura' then
        insert into dbo.detalle_factura select codigo, coalesce(max(d.linea), 0) + 1, cantidad, descripcion,
            precio_unitario, coalesce(exento, false), total from dbo.detalle_factura d where d.cod_factura = codigo;
    else
        insert into dbo.detalle_nota select codigo, coalesce(max(d.linea), 0) + 1, cantidad, descripcion,
            precio_unitario, coalesce(exento, false), total from dbo.detalle_nota d where d.cod_nota = codigo;
    end if;
end $$;
