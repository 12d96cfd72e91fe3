-- Registering received documents: other tax documents with their lines, and the invoice as a person
-- registers it (address, shelf and container, accounting period, goods receipt, commercial response).
set search_path = dbo, public;

alter table otros_documentos
    add column cod_enviodte numeric(10,0) references envio_dte, add column cod_respuesta numeric(10,0) references respuesta_dte,
    add column cod_empresa numeric(10,0) references empresa, add column cod_direccion smallint references direccion,
    add column cod_contenedor numeric(10,0) references contenedor, add column cod_proveedor numeric(10,0) references proveedor,
    add column numero_documento numeric(12,0), add column tipo_dt smallint, add column fecha_documento timestamp,
    add column fecha_pago timestamp, add column email_dte_proveedor varchar(100), add column neto bigint, add column iva bigint,
    add column otros_impuestos bigint, add column total bigint, add column anulado boolean not null default false,
    add column mes_contable smallint, add column anio_contable smallint, add column observacion varchar(500),
    add column pagado boolean not null default false, add column cod_orden numeric(10,0), add column dte text,
    add column nombre_recibe varchar(100), add column rut_recibe varchar(12), add column recinto_recibe varchar(150),
    add column recibo_xml text, add column recibo_enviado boolean not null default false,
    add column estado_respuestadte smallint, add column glosa_respuestadte varchar(256),
    add unique (rut_proveedor, tipo_dt, numero_documento);

create table detalle_otros_documentos (
    cod_documento            numeric(10,0) references otros_documentos,
    linea                    smallint,
    cantidad                 numeric(18,6),
    unidad_medida            varchar(20),
    descripcion              varchar(1000),
    descripcion_adicional    varchar(1000),
    precio_unitario          numeric(18,6),
    descuento_pct            numeric(9,4),
    descuento_valor          numeric(18,2),
    recargo_pct              numeric(9,4),
    recargo_valor            numeric(18,2),
    cantidad_referencia      numeric(18,6),
    unidad_medida_referencia varchar(20),
    precio_referencia        numeric(18,6),
    fecha_vencimiento        timestamp,
    fecha_elaboracion        timestamp,
    exento                   boolean not null default false,
    total_unitario           bigint,
    primary key (cod_documento, linea)
);

alter table factura add column if not exists cod_respuesta numeric(10,0) references respuesta_dte,
    add column if not exists recibo_xml text, add column if not exists anulada boolean not null default false,
    add column cod_direccion smallint references direccion, add column cod_contenedor numeric(10,0) references contenedor,
    add column mes_contable smallint, add column anio_contable smallint, add column observacion varchar(500),
    add column nombre_recibe varchar(100), add column rut_recibe varchar(12), add column recinto_recibe varchar(150),
    add column estado_respuestadte smallint, add column glosa_respuestadte varchar(256);

-- the container by its shelf's and its own description, the address by the company's name and its text
create or replace function contenedorestante(estante varchar, contenedor varchar) returns numeric language sql as $$
    select c.cod_contenedor from dbo.contenedor c join dbo.estante e on e.cod_estante = c.cod_estante
    where e.descripcion = estante and c.descripcion = contenedor $$;
create or replace function direccionempresa(empresa varchar, direccion varchar) returns smallint language sql as $$
    select d.cod_direccion from dbo.direccion d join dbo.empresa e on e.cod_empresa = d.cod_empresa
    where e.nombre_fantasia = empresa and d.direccion = direccionempresa.direccion $$;

create or replace function setotrosdocumentos(
    cod_documento numeric, cod_enviodte numeric, cod_respuesta numeric, estante varchar, contenedor varchar, empresa varchar,
    direccion varchar, numero_documento numeric, tipo_dt smallint, fecha_documento timestamp, fecha_recepcion timestamp,
    fecha_pago timestamp, rut_proveedor integer, dv_proveedor varchar, email_dte_proveedor varchar, razon_social_proveedor varchar,
    neto integer, iva integer, otros_impuestos integer, total integer, anulado boolean, mes_contable smallint, anio_contable smallint,
    observacion varchar, pagado boolean, cod_orden numeric, dte text, nombre_recibe varchar, rut_recibe varchar,
    recinto_recibe varchar, recibo_xml text, recibo_enviado boolean, estado_respuestadte smallint, glosa_respuestadte varchar,
    opcion varchar)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare v_cod numeric(10,0);
begin
    select coalesce(max(o.cod_documento), 0) + 1 into v_cod from dbo.otros_documentos o;
    insert into dbo.otros_documentos (cod_documento, cod_enviodte, cod_respuesta, cod_empresa, cod_direccion, cod_contenedor,
        cod_proveedor, numero_documento, tipo_dt, fecha_documento, fecha_recepcion, fecha_pago, rut_proveedor, dv_proveedor,
        email_dte_proveedor, razon_social_proveedor, neto, iva, otros_impuestos, total, anulado, mes_contable, anio_contable,
        observacion, pagado, cod_orden, dte, nombre_recibe, rut_recibe, recinto_recibe, recibo_xml, recibo_enviado,
        estado_respuestadte, glosa_respuestadte)
    values (v_cod, cod_enviodte, cod_respuesta, (select e.cod_empresa from dbo.empresa e where e.nombre_fantasia = empresa),
        dbo.direccionempresa(empresa, direccion), dbo.contenedorestante(estante, contenedor),
        (select p.cod_proveedor from dbo.proveedor p where p.rut = rut_proveedor), numero_documento, tipo_dt, fecha_documento,
        coalesce(fecha_recepcion, now()), fecha_pago, rut_proveedor, dv_proveedor, email_dte_proveedor, razon_social_proveedor,
        neto, iva, otros_impuestos, total, coalesce(anulado, false), mes_contable, anio_contable, observacion,
        coalesce(pagado, false), cod_orden, dte, nombre_recibe, rut_recibe, recinto_recibe, recibo_xml,
        coalesce(recibo_enviado, false), estado_respuestadte, glosa_respuestadte);
    return v_cod;
end $$;

create or replace function setdetalleotrosdocumentos(
    cod_documento numeric, cantidad numeric, unidad_medida varchar, descripcion varchar, descripcion_adicional varchar,
    precio_unitario numeric, descuento_pct numeric, descuento_valor numeric, recargo_pct numeric, recargo_valor numeric,
    cantidad_referencia numeric, unidad_medida_referencia varchar, precio_referencia numeric, fecha_vencimiento timestamp,
    fecha_elaboracion timestamp, exento boolean, total_unitario bigint)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    insert into dbo.detalle_otros_documentos select cod_documento, coalesce(max(d.linea), 0) + 1, cantidad, unidad_medida,
        descripcion, descripcion_adicional, precio_unitario, descuento_pct, descuento_valor, recargo_pct, recargo_valor,
        cantidad_referencia, unidad_medida_referencia, precio_referencia, fecha_vencimiento, fecha_elaboracion,
        coalesce(exento, false), total_unitario
    from dbo.detalle_otros_documentos d where d.cod_documento = cod_documento;
end $$;

create or replace view getotrosdocumentos as
select o.cod_documento as "Código Documento", o.numero_documento as "Número Documento", o.tipo_dt as "Tipo Documento",
       o.fecha_documento as "Fecha Documento", o.rut_proveedor || '-' || o.dv_proveedor as "Rut Proveedor",
       o.razon_social_proveedor as "Razón Social Proveedor", em.nombre_fantasia as "Empresa", d.direccion as "Dirección",
       es.descripcion as "Estante", c.descripcion as "Contenedor", o.mes_contable as "Mes Contable", o.anio_contable as "Año Contable",
       o.fecha_recepcion as "Fecha Recepción", o.neto as "Neto", o.iva as "IVA", o.otros_impuestos as "Otros Impuestos",
       o.total as "Total", o.observacion as "Observación", o.anulado as "Anulado", o.recibo_enviado as "Recibo Enviado",
       o.cod_enviodte as "Código EnvioDTE", o.cod_respuesta as "Código Respuesta", o.dte as "DTE", o.recibo_xml as "Recibo XML"
from otros_documentos o left join empresa em on em.cod_empresa = o.cod_empresa left join direccion d on d.cod_direccion = o.cod_direccion
left join contenedor c on c.cod_contenedor = o.cod_contenedor left join estante es on es.cod_estante = c.cod_estante;

create or replace view getdetalleotrosdocumentos as
select cod_documento as "Código Documento", linea as "Línea", cantidad as "Cantidad", unidad_medida as "Unidad Medida",
       descripcion as "Descripción", descripcion_adicional as "Descripción Adicional", precio_unitario as "Precio Unitario",
       descuento_pct as "Porcentaje Descuento", descuento_valor as "Descuento", recargo_pct as "Porcentaje Recargo",
       recargo_valor as "Recargo", cantidad_referencia as "Cantidad Referencia", unidad_medida_referencia as "Unidad Medida Referencia",
       precio_referencia as "Precio Referencia", fecha_vencimiento as "Fecha Vencimiento", fecha_elaboracion as "Fecha Elaboración",
       exento as "Exento", total_unitario as "Total Unitario"
from detalle_otros_documentos;

-- an invoice as a person registers it (opcion 'Insertar'), or its annulment ('Anular')
create or replace function setfactura(
    cod_factura numeric, cod_enviodte numeric, cod_respuesta numeric, estante varchar, contenedor varchar, empresa varchar,
    direccion varchar, numero_factura numeric, tipo_dt smallint, fecha_factura timestamp, rut_proveedor integer,
    dv_proveedor varchar, razon_social_proveedor varchar, neto bigint, exento bigint, iva bigint, otros_impuestos bigint,
    total bigint, anulada boolean, mes_contable smallint, anio_contable smallint, observacion varchar, cod_orden numeric,
    dte text, nombre_recibe varchar, rut_recibe varchar, recinto_recibe varchar, recibo_xml text, recibo_enviado boolean,
    estado_respuestadte smallint, glosa_respuestadte varchar, opcion varchar)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare v_cod numeric(10,0) := cod_factura;
begin
    if opcion = 'Anular' then
        update dbo.factura f set anulada = coalesce(anulada, true) where f.cod_factura = v_cod;
        if not found then raise exception 'La factura no existe'; end if;
        return v_cod;
    end if;
    select coalesce(max(f.cod_factura), 0) + 1 into v_cod from dbo.factura f;
    insert into dbo.factura (cod_factura, cod_enviodte, cod_respuesta, cod_empresa, cod_direccion, cod_contenedor, cod_proveedor,
        numero_factura, tipo_dt, fecha_factura, rut_proveedor, dv_proveedor, razon_social_proveedor, neto, exento, iva,
        otros_impuestos, total, anulada, mes_contable, anio_contable, observacion, cod_orden, dte, nombre_recibe, rut_recibe,
        recinto_recibe, recibo_xml, recibo_enviado, estado_respuestadte, glosa_respuestadte, fecha_recepcion)
    values (v_cod, cod_enviodte, cod_respuesta, (select e.cod_empresa from dbo.empresa e where e.nombre_fantasia = empresa),
        dbo.direccionempresa(empresa, direccion), dbo.contenedorestante(estante, contenedor),
        (select p.cod_proveedor from dbo.proveedor p where p.rut = rut_proveedor), numero_factura, tipo_dt, fecha_factura,
        rut_proveedor, dv_proveedor, razon_social_proveedor, neto, exento, iva, otros_impuestos, total, coalesce(anulada, false),
        mes_contable, anio_contable, observacion, cod_orden, dte, nombre_recibe, rut_recibe, recinto_recibe, recibo_xml,
        coalesce(recibo_enviado, false), estado_respuestadte, glosa_respuestadte, now());
    return v_cod;
end $$;
